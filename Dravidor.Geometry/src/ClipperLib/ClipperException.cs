/*
 * Exception type that carries only a message string, in the ClipperLib namespace.
 */
using Dravidor.Business;
using ClipperLib;

namespace ClipperLib
{
    class ClipperException : System.Exception
    {
        public ClipperException(string description) : base(description) { }
    }
}
