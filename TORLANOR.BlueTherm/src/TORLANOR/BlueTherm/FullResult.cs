using System;

namespace TORLANOR.BlueTherm
{
    /// <summary>
    /// A result together with the exception that may have occurred while producing it.
    /// </summary>
    public class FullResult 
    {        
        public Result result;

        public Exception TheException;

        /// <summary>
        /// Provides an implicit conversion to type Result
        /// </summary>
        /// <param name="value">The value that is to be converted to from</param>
        /// <returns>The type converted to Result</returns>
        public static implicit operator Result(FullResult value)
        {
            // Only result is returned, so TheException is dropped, and a null FullResult throws
            // NullReferenceException.
            return value.result;
        }
    }    
}
