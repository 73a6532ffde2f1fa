/*
 * Declares an attribute that takes a type and keeps none of it.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {

	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
