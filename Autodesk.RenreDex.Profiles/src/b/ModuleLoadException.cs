/*
 * Exception types that report a failed module load. ModuleLoadException only passes its message
 * and inner exception to Exception. ModuleLoadExceptionHandlerException also carries a second,
 * nested exception beside the inner one. It writes that exception into serialization data under
 * the key "NestedException" and reads it back in its serialization constructor. ToString renders
 * the primary and nested failures in one delimited block.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

[assembly: AssemblyVersion("0.0.0.0")]
namespace b
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		#region Constructors

		//! This constructor is used by the CLR remote call infrastructure.
		protected ModuleLoadException(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{

		}

		public ModuleLoadException(
			String message, 
			Exception innerException) 
		: base(message, innerException)
		{
		}

		public ModuleLoadException(
			String message) 
		: base(message)
		{
		}
		#endregion
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Slots: {0} is the runtime type, {1} the message, {2} the inner exception text and {3}
		/// the nested exception text.
		/// </summary>
		private const string formatString =
"\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
		private Exception nestedException;

		#region Constructors

		//! This constructor is used by the CLR remote call infrastructure.
		protected ModuleLoadExceptionHandlerException(
			SerializationInfo info, 
			StreamingContext context)
			: base(info, context)
		{
			// The key must match the one written in GetObjectData, or deserialization fails to
			// find the value.
			NestedException = (Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public ModuleLoadExceptionHandlerException(
			String message, 
			Exception innerException,
			Exception nestedException) 
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		#endregion

		public Exception NestedException
		{
			get { return nestedException; }
			set { nestedException = value; }
		}

		public override String ToString()
		{
			// Null parts become empty strings, so the start and end markers still print; with no
			// nested exception, its section is just an empty line between the markers.
			return String.Format(formatString, GetType(),
				(Message == null ? String.Empty : Message),
				(InnerException == null ? String.Empty : InnerException.ToString()),
				(NestedException == null ? String.Empty : NestedException.ToString()));
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Make sure that NestedException gets serialized
			base.GetObjectData(info, context);
			// Stored with declared type Exception, so the cast in the serialization constructor
			// gets back the same type.
			info.AddValue("NestedException", NestedException, typeof(System.Exception));
		}
	}
}
