using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Android.StandIn;
using Microsoft.AspNetCore.Builder;
using NorviMex.Core.Repository;
using NorviMex.Droid;
using NorviMex.Server;
using Xamarin.Forms;

namespace NorviMex.Tests.App
{
    /// <summary>
    /// The app on the phone stand-in, started the way the launcher starts it (SplashActivity), with a
    /// fresh data folder and the server stand-in on a loopback port that the setting UrlRest points at.
    /// </summary>
    public sealed class Telefone : IDisposable
    {
        public Telefone(bool servidorNoAr = true)
        {
            Home = Path.Combine(Path.GetTempPath(), "norvimex-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            var porta = PortaLivre();
            Url = $"http://127.0.0.1:{porta}/";
            if (servidorNoAr)
                Servidor = ServerHost.Start(Url.TrimEnd('/'), Path.Combine(AppContext.BaseDirectory, "data.json"), Path.Combine(Home, "servidor"));
            File.WriteAllText(Path.Combine(Home, "Documents", "settings.json"), "{\"UrlRest\": \"" + Url + "\"}");
            // App.DataBase keeps the first database it opened: a new phone gets its own.
            typeof(NorviMex.App).GetField("_dataBase", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Phone = new Phone(Home) { Answerer = Responder };
            Phone.Start(typeof(SplashActivity).Assembly);
        }

        public string Home { get; }
        public string Url { get; }
        public Phone Phone { get; }
        public WebApplication Servidor { get; }
        public Page Pagina => Phone.Page;
        public string Tela => Phone.Render();

        /// <summary>
        /// Notes each alert as "Title: Message" and answers it with the next of <see cref="Respostas"/>,
        /// else with its last button (the cancel or only button).
        /// </summary>
        private string Responder(PhoneAlert alerta)
        {
            Alertas.Add(alerta.Title + ": " + alerta.Message);
            return Respostas.Length > 0 ? Proxima() : alerta.Buttons.Last();
        }

        /// <summary>Answers for the next alerts, in order (the button text).</summary>
        public string[] Respostas { get; set; } = new string[0];

        /// <summary>Texts of the alerts the app showed.</summary>
        public System.Collections.Generic.List<string> Alertas { get; } = new System.Collections.Generic.List<string>();

        private string Proxima()
        {
            var r = Respostas[0];
            Respostas = Respostas.Skip(1).ToArray();
            return r;
        }

        public RepositoryWrapper Banco => new RepositoryWrapper(NorviMex.App.DataBase);

        public T ViewModel<T>() where T : class => (T)Pagina.BindingContext;

        /// <summary>Runs <paramref name="acao"/> on the phone's main thread, as a tap would, and waits until the app is idle.</summary>
        public void NaTela(Action acao)
        {
            Phone.MainThread.Post(_ => acao(), null);
            Phone.Pump();
        }

        public void Entrar(string login = "maria", string senha = "1234")
        {
            Phone.Type("Usuário", login);
            Phone.Type("Senha", senha);
            Phone.Tap("Entrar");
        }

        private static int PortaLivre()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        public void Dispose()
        {
            Phone.Dispose();
            Servidor?.DisposeAsync().AsTask().Wait();
            try { Directory.Delete(Home, true); } catch (IOException) { }
        }
    }
}
