/*
 * Declares an exception type derived from ApplicationException whose three constructors only
 * forward an optional message and inner exception to the base.
 */
namespace SyriVia.Patterns.PXOAV
{
    public class BasicParserException : System.ApplicationException
    {
        public BasicParserException() : base()
        {
        }

        public BasicParserException(string message) : base(message)
        {
        }

        public BasicParserException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
