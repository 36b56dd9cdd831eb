// Stand-in for the in-house GARSAREL framework (Util.Util): the REST client base over Flurl.Http with
// Newtonsoft JSON, the year/month helper and the device location, written from how the app calls them.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;
using Flurl.Http.Content;

namespace GARSAREL.Framework.Util.Util
{
    /// <summary>
    /// Base of the REST clients: each request goes to Servidor + controller + path, built on a copy of
    /// Servidor (the Url instance is shared through Config), with the Bearer token when one is set.
    /// </summary>
    public abstract class GenericRest
    {
        private readonly string _controller;
        private string _token;

        protected GenericRest(string servidor, string controller)
        {
            Servidor = servidor == null ? null : new Url(servidor);
            _controller = controller;
        }

        protected Url Servidor { get; set; }

        protected void SetToken(string token) => _token = token;

        private IFlurlRequest Requisicao(string path)
        {
            var url = new Url(Servidor.ToString()).AppendPathSegments(_controller, path ?? "");
            IFlurlRequest req = new FlurlRequest(url);
            return string.IsNullOrEmpty(_token) ? req : req.WithOAuthBearerToken(_token);
        }

        private static Task<T> Ler<T>(Task<IFlurlResponse> resposta) => resposta.ReceiveJson<T>();

        public Task<T> GetOneAsync<T>(string path, object query = null)
        {
            var req = Requisicao(path);
            if (query != null)
                req = req.SetQueryParams(query);
            return Ler<T>(req.GetAsync());
        }

        public Task<T> Post<T>(string path, object body) =>
            Ler<T>(Requisicao(path).PostJsonAsync(body));

        public Task<T> Put<T>(string path, object body) =>
            Ler<T>(Requisicao(path).PutJsonAsync(body));

        public Task<T> Post<T>(string path, Action<CapturedMultipartContent> partes) =>
            Ler<T>(Requisicao(path).PostMultipartAsync(partes));

        /// <summary>Multipart: the file in part <paramref name="campo"/>, and each property of data as a string part.</summary>
        public Task<T> Post<T>(string path, string caminhoArquivo, string campo, string nomeArquivo, object data) =>
            Ler<T>(Requisicao(path).PostMultipartAsync(c =>
            {
                foreach (var p in data.GetType().GetProperties())
                {
                    var valor = p.GetValue(data);
                    if (valor != null)
                        c.AddString(p.Name, Convert.ToString(valor is DateTime d ? d.ToString("s") : valor, CultureInfo.InvariantCulture));
                }
                c.AddFile(campo, caminhoArquivo, null, 4096, nomeArquivo);
            }));
    }

    /// <summary>A year and month as the number yyyyMM.</summary>
    public class AnoMesUtil
    {
        public int AnoMes { get; set; }
    }

    /// <summary>The device's last known position: GPS_POSITION="lat,lon" on this machine, else 0,0.</summary>
    public class Localizacao
    {
        public Localizacao()
        {
            var posicao = (Environment.GetEnvironmentVariable("GPS_POSITION") ?? "0,0").Split(',');
            Location = new Xamarin.Essentials.Location(
                double.Parse(posicao[0], CultureInfo.InvariantCulture),
                double.Parse(posicao[1], CultureInfo.InvariantCulture))
            { Accuracy = 0, Altitude = 0, Speed = 0 };
        }

        public Xamarin.Essentials.Location Location { get; }
    }
}
