/*
 * Rewrites each C# file in a Controllers folder in place with fixed text substitutions, then
 * deletes that folder's Models subfolder if present.
 */
using System;
using System.IO;

namespace ApiNamespaceGenerator
{
    class Program
    {
        static void Main(string[] args)
        {
            // Resolves to Controllers under the base directory's parent, using hard-coded Windows
            // separators.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..\\") + "\\Controllers";
            string modelFolder = folder + "\\Models";

            // Only top-level files match, so files under Models are not rewritten.
            foreach (string file in Directory.EnumerateFiles(folder, "*.cs"))
            {
                var content = File.ReadAllText(file);
                
                // Substitutions apply in order; a read-only Credentials property becomes settable
                // whether it had no setter or a private one.
                content =
                    content.Replace("using Models;", "").Replace("IrController.Model", "IrController.ApiProvider.Controllers").Replace("AAAIIIIIAAA", ".")
                        .Replace("ServiceClientCredentials Credentials { get; }","ServiceClientCredentials Credentials { get; set;}")
                        .Replace("public ServiceClientCredentials Credentials { get; private set; }", 
                        "public ServiceClientCredentials Credentials { get; set; }");
                
                File.WriteAllText(file,content);
            }

            // clean after
            try
            {
                if (Directory.Exists(modelFolder))
                {
                    // Recursive delete; any failure is silently ignored.
                    Directory.Delete(modelFolder, true);
                }
                
            }
            catch (Exception)
            {
            }
        }
    }
}
