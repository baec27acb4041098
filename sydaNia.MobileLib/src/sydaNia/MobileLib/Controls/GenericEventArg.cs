/*
 * Event data carrying one value of any type, settable after construction.
 */
using System;

namespace sydaNia.MobileLib.Controls
{
	public class GenericEventArg<T> : EventArgs
	{
		public GenericEventArg(T value)
		{
			Value = value;
		}
		public T Value { get; set; }
	}
}
