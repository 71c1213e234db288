/*
 * Lets the user pick a file through a standard dialog, then writes one object graph to it with
 * BinaryFormatter or reads one back. Reading goes through a nested binder that resolves each type
 * the file names and refuses any type outside a fixed set before it is built. Writing uses no
 * binder. Both methods return early when the dialog is cancelled, and LoadObject then yields null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace DisplayLog
{
    public static class ObjectFileStorage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object LoadObject()
        {
            // Setting the binder before Deserialize sends every type lookup in the stream through
            // IsStoredType, and a refused type surfaces from this method as a
            // SerializationException.
            var formatter = new BinaryFormatter { Binder = new StoredTypesBinder() };
            string fileName;
            using (var ofd = new OpenFileDialog())
            {
                if (ofd.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }

                fileName = ofd.FileName;
            }

            using (var stream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                return formatter.Deserialize(stream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveObject(object value)
        {
            var formatter = new BinaryFormatter();
            string fileName;
            using (var sfd = new SaveFileDialog())
            {
                if (sfd.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                fileName = sfd.FileName;
            }

            // FileMode.Create replaces any existing file at that path entirely.
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                formatter.Serialize(stream, value);
                stream.Close();
            }
        }

        /// <summary>
        /// Lets a file rebuild only plain values: primitives, strings, dates, arrays of them, the
        /// core library's generic collections over them (lists, dictionaries with their key-value
        /// pairs and default comparers), and this program's own types. Any other type that a file
        /// names is refused before it is made.
        /// </summary>
        private sealed class StoredTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The stream names the type and its assembly separately, and joining them forms an
                // assembly-qualified name. When GetType cannot resolve it, it returns null, which
                // is refused the same way as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsStoredType(type))
                {
                    throw new SerializationException(string.Format("The file holds a type that is not loaded: {0}", typeName));
                }
                return type;
            }

            private static bool IsStoredType(Type type)
            {
                // An array is judged by its element type, so int[][] recurses twice down to int.
                if (type.IsArray)
                    return IsStoredType(type.GetElementType());
                // For Dictionary<string, int[]>, the definition sits in List<>'s assembly and
                // namespace. Then string passes, and int[] reduces to the primitive int, so the
                // type is accepted.
                if (type.IsGenericType)
                    return type.Assembly == typeof(List<>).Assembly && type.Namespace == typeof(List<>).Namespace
                        && Array.TrueForAll(type.GetGenericArguments(), IsStoredType);
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(TimeSpan) || type == typeof(Guid) || type.Assembly == typeof(ObjectFileStorage).Assembly;
            }
        }
    }
}
