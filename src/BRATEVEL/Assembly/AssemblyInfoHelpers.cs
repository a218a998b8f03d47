/*
 * Declares two assembly-level attributes that each hold one string, a build date or a part number,
 * set only through a constructor and read through a property with a private setter; each
 * parameterless constructor passes an empty string to the string constructor.
 */
using System;

using System.Reflection;

namespace BRATEVEL.Assembly
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyAppBuildDate : Attribute
    {
        // See the attribute guidelines at 
        //  http://go.microsoft.com/fwlink/?LinkId=85236
        public string BuildDate { get; private set; }

        public AssemblyAppBuildDate() : this("") { }

        public AssemblyAppBuildDate(string BuildDate)
        {
            this.BuildDate = BuildDate;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyPartNumber : Attribute
    {
        // See the attribute guidelines at 
        //  http://go.microsoft.com/fwlink/?LinkId=85236
        public string PartNumber { get; private set; }

        public AssemblyPartNumber() : this("") { }

        public AssemblyPartNumber(string PartNumber)
        {
            this.PartNumber = PartNumber;
        }

    }
}
