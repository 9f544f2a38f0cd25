/*
 * Exception subclass that adds no members of its own; its four constructors pass straight to
 * Exception, and the attribute plus protected constructor let it be serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Bookvar.Collaboration
{
    [Serializable]
	public class CollaborationException : Exception
	{
		public CollaborationException(string message)
		: base(message)
		{
		}
		
		public CollaborationException() 
        {
        }

		/// <summary>
		/// Deserialization rebuilds instances through this constructor.
		/// </summary>
		protected CollaborationException(SerializationInfo info, StreamingContext context)
		:base(info, context)
		{
		}
		
		public CollaborationException(string message, Exception innerException)
		:base(message, innerException)
		{
		}
	}
}
