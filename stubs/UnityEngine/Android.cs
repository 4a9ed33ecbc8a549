// Stand-in for the Unity engine's bridge to the phone's Java side (AndroidJavaClass,
// AndroidJavaObject). There is no Java here: a static call is printed as
// "java: <class>.<method>(<arguments>)".
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public override string ToString() { return className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>A static field of the class, named after it.</summary>
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
        }
    }
}
