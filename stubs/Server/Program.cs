// Stand-in for the app's REST server (not available here): command line entry.
// Usage: dotnet run --project stubs/Server [-- --urls http://localhost:50826 --data data.json --storage folder]
using System;
using System.IO;
using Microsoft.Extensions.Hosting;

namespace NorviMex.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var url = Argumento(args, "--urls") ?? ServerHost.UrlPadrao;
            var dados = Argumento(args, "--data") ?? Path.Combine(AppContext.BaseDirectory, "data.json");
            var pasta = Argumento(args, "--storage") ?? Path.Combine(AppContext.BaseDirectory, "storage");

            using var app = ServerHost.Start(url, dados, pasta);
            Console.WriteLine($"NorviMex server on {url} (data {Path.GetFullPath(dados)}, storage {Path.GetFullPath(pasta)}). Ctrl+C stops.");
            app.WaitForShutdown();
        }

        private static string Argumento(string[] args, string nome)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (string.Equals(args[i], nome, StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    return args[i + 1];
                if (args[i].StartsWith(nome + "=", StringComparison.OrdinalIgnoreCase))
                    return args[i].Substring(nome.Length + 1);
            }
            return null;
        }
    }
}
