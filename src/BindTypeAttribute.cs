/*
 * An attribute holding a Type argument in its public Type field.
 */
using System;


public class BindTypeAttribute : Attribute
{
    public Type Type;

    public BindTypeAttribute(Type type)
    {
        this.Type = type;
    }
}
