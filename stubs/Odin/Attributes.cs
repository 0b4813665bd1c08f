// Stand-in for Odin Inspector's attributes (Sirenix.OdinInspector): editor hints with no runtime effect.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class OnValueChangedAttribute : Attribute
    {
        public readonly string MethodName;

        public OnValueChangedAttribute(string methodName)
        {
            MethodName = methodName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(string title)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class GUIColorAttribute : Attribute
    {
        public GUIColorAttribute(float r, float g, float b)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, bool value)
        {
        }
    }
}
