/*
 * Holds application settings (names, version, site, build time, crash-report and analytics ids,
 * language registry key) and saves them as a binary-serialized file. WriteToBinaryFile serializes
 * the whole instance with BinaryFormatter. ReadFromBinaryFile reads it back through a binder that
 * admits only this type and Version, so a file naming any other type gives null instead of an
 * object.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace AppService
{
    /// <summary>
    /// BinaryFormatter requires [Serializable]; each auto-property here is serialized through its
    /// compiler-generated backing field.
    /// </summary>
    [Serializable]
    public class AppConfig
    {
        public string Name { get; set; }
        public string Brand { get; set; }
        public string Bugsplat_Name { set; get; }
        public Version Version { set; get; }
        public string Site { set; get; }
        public string BuildTime { set; get; }
        public string Bugsplat_DataBase { set; get; }
        public string Bugsplat_loggerFolder { set; get; }
        public string GA_Id { set; get; }
        public string Language_Register { set; get; }
        /// <summary>
        /// 写进二进制文件
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteToBinaryFile(string fileName)
        {
            // Open the file containing the object
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Write,System.IO.FileShare.ReadWrite))
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, this);
            }
        }

        /// <summary>
        /// 从二进制文件中读取
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static AppConfig ReadFromBinaryFile(string fileName)
        {
            // The file is opened outside the try, so a missing or locked file throws to the
            // caller; only failures while deserializing become a null result.
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName,System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.ReadWrite))
            {
                try
                {
                    var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Binder = new AppConfigBinder();
                    var o = formatter.Deserialize(stream);
                    // A stream whose root object is another permitted type, such as a bare
                    // Version, gives null through the as cast.
                    return o as AppConfig;
                }
                catch (System.Exception)
                {
                    // ignored
                }
            }

            return null;
        }

        private sealed class AppConfigBinder : SerializationBinder
        {
            /// <summary>
            /// Matches on the full type name only and ignores the assembly name. Any other type
            /// throws SerializationException, which ReadFromBinaryFile catches and turns into null.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(AppConfig).FullName)
                {
                    return typeof(AppConfig);
                }

                if (typeName == typeof(Version).FullName)
                {
                    return typeof(Version);
                }

                throw new SerializationException($"Type {typeName} is not allowed");
            }
        }
    }
}
