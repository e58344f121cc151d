using System;

/// <summary>
/// Marks a game object class whose serialized fields make up its configuration.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class SerializeConfigAttribute : Attribute
{
}
