/*
 * Defines an exception whose message quotes the rejected test type, e.g. Invalid Test Type 'X'.
 */
using System;
using com.ralletro.sw.elmelin.app.exceptions;

namespace com.ralletro.sw.elmelin.app.exceptions
{
    public class InvalidTestTypeException : QuateVoException
    {
        public InvalidTestTypeException(string testType) :
            base(string.Format("Invalid Test Type '{0}'", testType)) { }
    }
}       
