/*
 * Pairs a target user id with an outgoing package.
 */
using UnityEngine;

public class SendTask
{
	public int target;
	public PackageOut package;
}
