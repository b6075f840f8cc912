/*
 * Integer error codes: ERR_TIMEOUT is 1 and ERR_EXCEPTION is 2.
 */
using UnityEngine;
using System.Security.Cryptography;

public class NetConst
{
    public const int ERR_TIMEOUT = 1;
    public const int ERR_EXCEPTION = 2;
}
