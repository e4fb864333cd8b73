// Stand-in for the Microsoft.DirectX namespace of Managed DirectX, which can't be had here: only the
// common exception base, so that `using Microsoft.DirectX;` compiles and the stand-ins can throw it.
using System;

namespace Microsoft.DirectX
{
	public class DirectXException : Exception
	{
		public DirectXException() { }
		public DirectXException(string message) : base(message) { }
		public DirectXException(string message, Exception inner) : base(message, inner) { }
	}
}
