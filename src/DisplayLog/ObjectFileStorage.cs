using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace DisplayLog
{
    public static class ObjectFileStorage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object LoadObject()
        {
            var formatter = new BinaryFormatter();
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

            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                formatter.Serialize(stream, value);
                stream.Close();
            }
        }
    }
}
