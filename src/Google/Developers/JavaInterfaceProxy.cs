/*
 * Base for C# classes that implement a Java interface through Unity's AndroidJavaProxy.
 */
using UnityEngine;

namespace Google.Developers
{
	public abstract class JavaInterfaceProxy : AndroidJavaProxy
	{
		public JavaInterfaceProxy(string A) : base(A)
		{
		}
	}
}
