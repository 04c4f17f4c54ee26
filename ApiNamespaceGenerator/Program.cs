using System;
using System.IO;

namespace ApiNamespaceGenerator
{
    class Program
    {
        static void Main(string[] args)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..\\") + "\\Controllers";
            string apiClientFile = folder + "\\IrControllerApi.cs";
            string modelFolder = folder + "\\Models";

            foreach (string t in Directory.EnumerateFiles(folder, "*.cs"))
            {
                var content = File.ReadAllText(t);
                
                content =
                    content.Replace("using Models;", "").Replace("IrController.Model", "IrController.ApiProvider.Controllers").Replace("AAAIIIIIAAA", ".")
                        .Replace("ServiceClientCredentials Credentials { get; }","ServiceClientCredentials Credentials { get; set;}")
                        .Replace("public ServiceClientCredentials Credentials { get; private set; }", 
                        "public ServiceClientCredentials Credentials { get; set; }");
                
                File.WriteAllText(t,content);
            }

            // clean after
            try
            {
                if (Directory.Exists(modelFolder))
                {
                    Directory.Delete(modelFolder, true);
                }
                
            }
            catch (Exception)
            {
            }
        }
    }
}
