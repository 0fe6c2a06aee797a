// Stand-in for jni4net 0.8's .NET runtime (no registry serves it here): a small working replacement
// written from its callers. It calls the JVM's JNI function table with C# function pointers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using net.sf.jni4net.utils;

namespace net.sf.jni4net.jni
{
    /// <summary>
    /// One thread's JNI interface pointer, with the JNI functions that the proxies and hosts call.
    /// A .NET exception is thrown wherever a call leaves a Java exception pending.
    /// </summary>
    public sealed unsafe class JNIEnv
    {
        [ThreadStatic]
        private static JNIEnv threadEnv;

        private static java.lang.Class runtimeException;

        private readonly IntPtr envp;

        private JNIEnv(IntPtr envp)
        {
            this.envp = envp;
        }

        /// <summary>
        /// The calling thread's env; the thread is attached to the JVM on first use.
        /// </summary>
        public static JNIEnv ThreadEnv
        {
            get
            {
                if (threadEnv == null)
                {
                    IntPtr vm = Bridge.Jvm, envp;
                    ((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>)(*(IntPtr**)vm)[4])(vm, &envp, IntPtr.Zero);
                    threadEnv = new JNIEnv(envp);
                }
                return threadEnv;
            }
        }

        /// <summary>
        /// The env that the JVM hands to a native method.
        /// </summary>
        public static JNIEnv Wrap(IntPtr envp)
        {
            return new JNIEnv(envp);
        }

        public java.lang.Class FindClass(string name)
        {
            fixed (byte* utf8 = Utf8(name))
            {
                return new java.lang.Class(NewGlobalRef(Checked(((delegate* unmanaged<IntPtr, byte*, JniLocalHandle>)Fn(6))(envp, utf8))));
            }
        }

        public MethodId GetMethodID(java.lang.Class type, string name, string signature)
        {
            return new MethodId { id = Checked(MemberID(33, type.JvmHandle, name, signature)) };
        }

        public MethodId GetStaticMethodID(java.lang.Class type, string name, string signature)
        {
            return new MethodId { id = Checked(MemberID(113, type.JvmHandle, name, signature)) };
        }

        public JniLocalHandle NewObject(java.lang.Class type, MethodId constructor, params Value[] args)
        {
            return Call<JniLocalHandle>(30, type, constructor, args);
        }

        public void CallVoidMethod(IJvmProxy obj, MethodId method, params Value[] args)
        {
            // The byte read back from a void function is never used.
            Call<byte>(63, obj, method, args);
        }

        public int CallIntMethod(IJvmProxy obj, MethodId method, params Value[] args)
        {
            return Call<int>(51, obj, method, args);
        }

        public double CallDoubleMethod(IJvmProxy obj, MethodId method, params Value[] args)
        {
            return Call<double>(60, obj, method, args);
        }

        public void CallStaticVoidMethod(java.lang.Class type, MethodId method, params Value[] args)
        {
            Call<byte>(143, type, method, args);
        }

        /// <summary>
        /// Raises a .NET exception in the Java caller as a java.lang.RuntimeException with its type and message.
        /// </summary>
        public void ThrowExisting(Exception ex)
        {
            runtimeException ??= FindClass("java/lang/RuntimeException");
            fixed (byte* message = Utf8(ex.GetType().FullName + ": " + ex.Message))
            {
                ((delegate* unmanaged<IntPtr, JniLocalHandle, byte*, int>)Fn(14))(envp, runtimeException.JvmHandle, message);
            }
        }

        internal IntPtr GetFieldID(java.lang.Class type, string name, string signature)
        {
            return Checked(MemberID(94, type.JvmHandle, name, signature));
        }

        internal long GetLongField(JniLocalHandle obj, IntPtr field)
        {
            return ((delegate* unmanaged<IntPtr, JniLocalHandle, IntPtr, long>)Fn(101))(envp, obj, field);
        }

        internal void SetLongField(JniLocalHandle obj, IntPtr field, long value)
        {
            ((delegate* unmanaged<IntPtr, JniLocalHandle, IntPtr, long, void>)Fn(110))(envp, obj, field, value);
        }

        internal bool IsInstanceOf(JniLocalHandle obj, java.lang.Class type)
        {
            return ((delegate* unmanaged<IntPtr, JniLocalHandle, JniLocalHandle, byte>)Fn(32))(envp, obj, type.JvmHandle) != 0;
        }

        internal JniLocalHandle NewGlobalRef(JniLocalHandle obj)
        {
            return ((delegate* unmanaged<IntPtr, JniLocalHandle, JniLocalHandle>)Fn(21))(envp, obj);
        }

        internal JniLocalHandle NewString(string text)
        {
            fixed (char* chars = text)
            {
                return Checked(((delegate* unmanaged<IntPtr, char*, int, JniLocalHandle>)Fn(163))(envp, chars, text.Length));
            }
        }

        internal string GetString(JniLocalHandle text)
        {
            if (text.handle == IntPtr.Zero)
            {
                return null;
            }
            char[] chars = new char[((delegate* unmanaged<IntPtr, JniLocalHandle, int>)Fn(164))(envp, text)];
            fixed (char* buffer = chars)
            {
                ((delegate* unmanaged<IntPtr, JniLocalHandle, int, int, char*, void>)Fn(220))(envp, text, 0, chars.Length, buffer);
            }
            return new string(chars);
        }

        internal JniLocalHandle NewObjectArray(int length, java.lang.Class type)
        {
            return Checked(((delegate* unmanaged<IntPtr, int, JniLocalHandle, IntPtr, JniLocalHandle>)Fn(172))(envp, length, type.JvmHandle, IntPtr.Zero));
        }

        internal void SetObjectArrayElement(JniLocalHandle array, int index, JniLocalHandle value)
        {
            ((delegate* unmanaged<IntPtr, JniLocalHandle, int, JniLocalHandle, void>)Fn(174))(envp, array, index, value);
        }

        internal void RegisterNatives(java.lang.Class type, List<JNINativeMethod> methods)
        {
            fixed (JNINativeMethod* table = methods.ToArray())
            {
                Checked(((delegate* unmanaged<IntPtr, JniLocalHandle, JNINativeMethod*, int, int>)Fn(215))(envp, type.JvmHandle, table, methods.Count));
            }
        }

        internal void PushLocalFrame(int capacity)
        {
            Checked(((delegate* unmanaged<IntPtr, int, int>)Fn(19))(envp, capacity));
        }

        internal void PopLocalFrame()
        {
            ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>)Fn(20))(envp, IntPtr.Zero);
        }

        private IntPtr Fn(int index)
        {
            return (*(IntPtr**)envp)[index];
        }

        private static byte[] Utf8(string text)
        {
            return Encoding.UTF8.GetBytes(text + "\0");
        }

        /// <summary>
        /// GetMethodID, GetStaticMethodID and GetFieldID share this shape.
        /// </summary>
        private IntPtr MemberID(int function, JniLocalHandle type, string name, string signature)
        {
            fixed (byte* utf8Name = Utf8(name), utf8Signature = Utf8(signature))
            {
                return ((delegate* unmanaged<IntPtr, JniLocalHandle, byte*, byte*, IntPtr>)Fn(function))(envp, type, utf8Name, utf8Signature);
            }
        }

        /// <summary>
        /// NewObjectA and the Call*MethodA functions share this shape, but for their result.
        /// </summary>
        private T Call<T>(int function, IJvmProxy obj, MethodId method, Value[] args) where T : unmanaged
        {
            fixed (Value* values = args)
            {
                return Checked(((delegate* unmanaged<IntPtr, JniLocalHandle, IntPtr, Value*, T>)Fn(function))(envp, obj.JvmHandle, method.id, values));
            }
        }

        /// <summary>
        /// Passes a result on unless a Java exception is pending; that one is cleared and thrown as a
        /// .NET exception with the Java exception's text.
        /// </summary>
        private T Checked<T>(T result)
        {
            if (((delegate* unmanaged<IntPtr, byte>)Fn(228))(envp) == 0)
            {
                return result;
            }
            JniLocalHandle thrown = ((delegate* unmanaged<IntPtr, JniLocalHandle>)Fn(15))(envp);
            ((delegate* unmanaged<IntPtr, void>)Fn(17))(envp);
            JniLocalHandle type = ((delegate* unmanaged<IntPtr, JniLocalHandle, JniLocalHandle>)Fn(31))(envp, thrown);
            MethodId toString = new MethodId { id = MemberID(33, type, "toString", "()Ljava/lang/String;") };
            throw new Exception(GetString(Call<JniLocalHandle>(36, thrown, toString, null)));
        }
    }

    /// <summary>
    /// A Java method's ID.
    /// </summary>
    public struct MethodId
    {
        internal IntPtr id;
    }

    /// <summary>
    /// One argument of a JNI call (a jvalue): an int or an object reference.
    /// </summary>
    public struct Value
    {
        internal long bits;
    }

    /// <summary>
    /// A .NET object or handle that stands for a Java object.
    /// </summary>
    public interface IJvmProxy
    {
        JniLocalHandle JvmHandle { get; }
    }

    /// <summary>
    /// A JNI local frame: the local references made inside it are freed when it is disposed.
    /// </summary>
    public sealed class LocalFrame : IDisposable
    {
        private readonly JNIEnv env;

        public LocalFrame(JNIEnv env, int capacity)
        {
            this.env = env;
            env.PushLocalFrame(capacity);
        }

        public void Dispose()
        {
            env.PopLocalFrame();
        }
    }

    /// <summary>
    /// An entry of RegisterNatives' table: a Java native method bound to a static .NET method.
    /// </summary>
    public struct JNINativeMethod
    {
        /// <summary>
        /// Keeps every bound delegate alive for as long as the JVM may call it.
        /// </summary>
        private static readonly List<Delegate> bound = new List<Delegate>();

        private static ModuleBuilder shapes;

        private IntPtr name;

        private IntPtr signature;

        private IntPtr function;

        public static JNINativeMethod Create(Type type, string javaName, string clrName, string signature)
        {
            MethodInfo method = type.GetMethod(clrName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            Delegate target = method.CreateDelegate(Shape(method));
            bound.Add(target);
            return new JNINativeMethod
            {
                name = Marshal.StringToCoTaskMemUTF8(javaName),
                signature = Marshal.StringToCoTaskMemUTF8(signature),
                function = Marshal.GetFunctionPointerForDelegate(target),
            };
        }

        /// <summary>
        /// A non-generic delegate type of the method's own shape, since GetFunctionPointerForDelegate
        /// refuses Func and Action.
        /// </summary>
        private static Type Shape(MethodInfo method)
        {
            shapes ??= AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("jni4net.shapes"), AssemblyBuilderAccess.Run).DefineDynamicModule("shapes");
            TypeBuilder shape = shapes.DefineType("Shape" + bound.Count, TypeAttributes.Public | TypeAttributes.Sealed, typeof(MulticastDelegate));
            shape.DefineConstructor(MethodAttributes.Public | MethodAttributes.RTSpecialName | MethodAttributes.SpecialName, CallingConventions.Standard, new[] { typeof(object), typeof(IntPtr) })
                .SetImplementationFlags(MethodImplAttributes.Runtime);
            shape.DefineMethod("Invoke", MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.NewSlot, method.ReturnType, Array.ConvertAll(method.GetParameters(), p => p.ParameterType))
                .SetImplementationFlags(MethodImplAttributes.Runtime);
            return shape.CreateType();
        }
    }
}
