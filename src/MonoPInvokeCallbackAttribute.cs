/*
 * An attribute whose constructor takes a type and keeps nothing from it.
 */
using System;


public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute (Type type) {}
}
