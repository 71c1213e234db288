using System.IO;

namespace BJKOPJAHAAHNHCKPCPMLJHGOKMDCOOEJAHLE
{
    public static class PGNPNFFJODCDFMNGACFOLCDLEPCPEEGOIGNN
    {
        /// <summary>
        /// The path with its extension replaced.
        /// </summary>
        public static string KALODNIBELLBFLMBEKPDCOCOPEIJILDDKNHF(string path, string extension)
        {
            return Path.ChangeExtension(path, extension);
        }
    }
}
