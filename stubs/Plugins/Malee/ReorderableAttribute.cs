// Stand-in for the Malee Reorderable List plug-in: the [Reorderable] inspector attribute (editor drawing only, no behaviour).
using System;

namespace Malee
{
    /// <summary>Marks a ReorderableArray field for the plug-in's inspector drawer; it has no effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class ReorderableAttribute : Attribute
    {
    }
}
