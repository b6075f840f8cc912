/*
 * A marker with no data, which AttributeUsage limits to properties.
 */
using System;

namespace VolumetricLines.Utils
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ExposePropertyAttribute : System.Attribute
    {
        public ExposePropertyAttribute() { }
    }
}
