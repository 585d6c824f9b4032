/*
 * Collects one error state for a caller: a flag, a message and an ErrorTypes category. They start
 * clear and are filled by the set methods. SetOverwrite replaces whatever is held, SetIfClear
 * keeps the first error recorded, and Append extends the message. A series of steps can therefore
 * report into one instance, and the caller checks ErrorDetected at the end.
 */
using System;

using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel.BLayer
{
	#region ErrorInfo
	/// <summary>
	/// Utility type to hold error information including the error message and if an error was detected
	/// </summary>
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
			SocketException,
			IncorrectCustomerKey,
			CommandRejectedByBootstrapper,
			IrDAReadTimeout,
			NoIrDADetected,
			IRConnectTimeout,
			ExpectedACKNotReceived,
			CancelledByOperator,
			NullDataEncountered,
			ErrCodeInvalidCmd,
			ErrCodeRFPipeNoNetwork
		}
		
		public ErrorInfo.ErrorTypes ErrorType;

		private bool m_ErrorDetected;
		private string m_ErrorMsg;

		public ErrorInfo()
		{
			m_ErrorDetected = false;
			m_ErrorMsg = string.Empty;
			ErrorType = ErrorTypes.Unspecified;
		}

		public ErrorInfo(string ErrMsg)
		{
			SetOverwrite(ErrMsg);
		}

		public void SetOverwrite(string ErrMsg)
		{
			m_ErrorDetected = true;
			m_ErrorMsg = ErrMsg;
			ErrorType = ErrorTypes.Unspecified;
		}

		public void SetOverwrite(string ErrMsg, ErrorInfo.ErrorTypes et)
		{
			m_ErrorDetected = true;
			m_ErrorMsg = ErrMsg;
			ErrorType = et;
		}

		public void Append(string ErrMsg)
		{
			m_ErrorDetected = true;
			// Append leaves ErrorType unchanged and always adds a space first, so on a clear
			// instance the message "x" becomes " x".
			m_ErrorMsg += " " + ErrMsg;
		}

		public void SetIfClear(string ErrMsg)
		{
			SetIfClear(ErrMsg, ErrorTypes.Unspecified);
		}

		public void SetIfClear(string ErrMsg, ErrorInfo.ErrorTypes et)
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
				return (m_ErrorDetected);
			}

			set
			{
				// Setting false clears only the flag; the message and ErrorType stay as they were.
				m_ErrorDetected = value;
			}
		}

		public string ErrorMsg
		{
			get
			{
				return (m_ErrorMsg);
			}
		}
	}
	#endregion ErrorInfo
}
