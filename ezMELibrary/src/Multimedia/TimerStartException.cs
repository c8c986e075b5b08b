/*
 * Exception type derived from ApplicationException that only passes its message to the base
 * constructor.
 */
using System;

namespace Multimedia
{
	public class TimerStartException : System.ApplicationException
	{
		public TimerStartException(string message) : base(message){ }
	}
}
