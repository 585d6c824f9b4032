/*
 * Holds one error state made of a detected flag, a message and a type code. SetOverwrite replaces
 * the message, Append adds to it, and SetIfClear keeps the first error and ignores later ones.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public class ErrorInfo
    {
        public enum ErrorTypes
        {
            Unspecified,
            TimeoutException,
            EPlexException,
            IOException,
            ArgumentNullException,
            IndexOutOfRangeException,
            NullReferenceException,
            InvalidCastException,
            ArgumentOutOfRangeException,
            ArgumentException,
            FormatException,
            DataException,
            OverflowException,
            CryptographicException,
            FileNotFoundException,
            DirectoryNotFoundException,
        }

        /// <summary>
        /// A public field, so callers can set it directly; SetOverwrite resets it to Unspecified
        /// and Append leaves it as it is.
        /// </summary>
        public ErrorTypes ErrorType;

        private bool m_ErrorDetected;
        private string m_ErrorMsg;

        //constructor
        public ErrorInfo()
        {
            m_ErrorDetected = false;
            m_ErrorMsg = string.Empty;
            ErrorType = ErrorTypes.Unspecified;
        }

        /// <summary>
        /// Starts already in error through SetOverwrite, so ErrorType is Unspecified and the
        /// message is ErrMsg as given.
        /// </summary>
        public ErrorInfo(string ErrMsg)
        {
            SetOverwrite(ErrMsg);
        }

        /// <summary>
        /// Unconditionally sets the error messages to the specified value, overwriting 
        /// any preexisting messages.
        /// </summary>
        /// <param name="ErrMsg"></param>
        public void SetOverwrite(string ErrMsg)
        {
            m_ErrorDetected = true;
            m_ErrorMsg = ErrMsg;
            ErrorType = ErrorTypes.Unspecified;
        }

        /// <summary>
        /// Unconditionally "adds" the specified error message to any pre-existing messages.
        /// </summary>
        /// <param name="ErrMsg"></param>
        public void Append(string ErrMsg)
        {
            m_ErrorDetected = true;
            // Joins with a single space even when the message is empty, so appending "b" to a
            // fresh instance gives " b".
            m_ErrorMsg = m_ErrorMsg + " " + ErrMsg;
        }

        public void SetIfClear(string ErrMsg)
        {
            SetIfClear(ErrMsg, ErrorTypes.Unspecified);
        }

        /// <summary>
        /// Once the flag is set, both the message and the type stay unchanged, so only the first
        /// error after a clear is kept.
        /// </summary>
        public void SetIfClear(string ErrMsg, ErrorTypes et)
        {
            if (!m_ErrorDetected)
            {
                m_ErrorDetected = true;
                m_ErrorMsg = ErrMsg;
                ErrorType = et;
            }
        }

        public bool ErrorDetected
        {
            get
            {
                return m_ErrorDetected;
            }

            // Setting false lets SetIfClear work again without emptying ErrorMsg, while a later
            // Append still adds to the old text.
            set
            {
                m_ErrorDetected = value;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return m_ErrorMsg;
            }
        }
    }
}
