// Stand-in for the app's REST server (not available here): its data. The seed (users, their events,
// properties, students and follow-ups) is read from the data file; what the app sends is kept in memory in one JSON
// object and written to <storage>/estado.json after every change (reloaded on the next start).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace NorviMex.Server
{
    public class Armazem
    {
        private static readonly string[] Listas =
            { "dispositivos", "registros", "fotos", "alunos", "logs", "backups", "whatsapp", "acompanhamentos" };

        /// <summary>JSON output: accented text kept as it is.</summary>
        public static readonly JsonSerializerOptions Opcoes = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly JsonSerializerOptions OpcoesArquivo = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true };

        private readonly object _trava = new object();
        private readonly string _arquivoEstado;

        public Armazem(string arquivoDados, string pasta)
        {
            Pasta = Path.GetFullPath(pasta);
            Directory.CreateDirectory(Pasta);
            Dados = JsonNode.Parse(File.ReadAllText(arquivoDados), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).AsObject();
            _arquivoEstado = Path.Combine(Pasta, "estado.json");
            var novo = !File.Exists(_arquivoEstado);
            Estado = novo ? new JsonObject() : JsonNode.Parse(File.ReadAllText(_arquivoEstado)).AsObject();
            foreach (var lista in Listas)
                if (Estado[lista] == null) Estado[lista] = new JsonArray();
            // A fresh state starts with the users' follow-ups of the data file, kept as if each user had sent them.
            if (novo)
                foreach (var usuario in Usuarios)
                    foreach (var acompanhamento in DoUsuario(usuario, "acompanhamentos"))
                    {
                        var copia = acompanhamento.DeepClone().AsObject();
                        copia["auditoriausuarioid"] = Int(usuario, "usuarioid");
                        foreach (var produto in copia["educateracompanhamentomaisinovacaoproduto"].AsArray())
                            produto["educateracompanhamentomaisinovacaoid"] = Int(copia, "educateracompanhamentomaisinovacaoid");
                        Lista("acompanhamentos").Add(copia);
                    }
            if (Estado["diagnosticos"] == null) Estado["diagnosticos"] = new JsonObject();
            if (Estado["proximoid"] == null) Estado["proximoid"] = 1000;
        }

        /// <summary>Folder where the state, photos and backups are written.</summary>
        public string Pasta { get; }

        /// <summary>The data file: { "usuarios": [ { ..., "eventos": [], "propriedades": [], "alunos": [] } ] }.</summary>
        public JsonObject Dados { get; }

        /// <summary>What the app has sent.</summary>
        public JsonObject Estado { get; }

        public JsonArray Lista(string nome) => Estado[nome].AsArray();

        public JsonArray Diagnosticos(string recurso)
        {
            var todos = Estado["diagnosticos"].AsObject();
            if (todos[recurso] == null) todos[recurso] = new JsonArray();
            return todos[recurso].AsArray();
        }

        public IEnumerable<JsonObject> Usuarios => Dados["usuarios"]?.AsArray().OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>();

        public JsonObject Usuario(int usuarioid) => Usuarios.FirstOrDefault(u => Int(u, "usuarioid") == usuarioid);

        public JsonObject UsuarioPorLogin(string login) =>
            Usuarios.FirstOrDefault(u => string.Equals(Str(u, "login"), login?.Trim(), StringComparison.OrdinalIgnoreCase));

        public IEnumerable<JsonObject> DoUsuario(JsonObject usuario, string lista) =>
            usuario[lista]?.AsArray().OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>();

        /// <summary>Runs a change under the lock and writes the state file.</summary>
        public T Alterar<T>(Func<T> alteracao)
        {
            lock (_trava)
            {
                var resultado = alteracao();
                File.WriteAllText(_arquivoEstado, Estado.ToJsonString(OpcoesArquivo));
                return resultado;
            }
        }

        /// <summary>Runs a read under the lock.</summary>
        public T Ler<T>(Func<T> leitura)
        {
            lock (_trava) return leitura();
        }

        /// <summary>A new server id (call inside Alterar).</summary>
        public int NovoId()
        {
            var id = Int(Estado, "proximoid");
            Estado["proximoid"] = id + 1;
            return id;
        }

        public static int Int(JsonNode no, string nome)
        {
            var valor = no?[nome];
            if (valor is JsonValue v)
            {
                if (v.TryGetValue<int>(out var i)) return i;
                if (v.TryGetValue<long>(out var l)) return (int)l;
                if (v.TryGetValue<double>(out var d)) return (int)d;
                if (v.TryGetValue<string>(out var s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            }
            return 0;
        }

        public static string Str(JsonNode no, string nome)
        {
            var valor = no?[nome];
            if (valor is JsonValue v)
                return v.TryGetValue<string>(out var s) ? s : v.ToJsonString();
            return null;
        }

        public static bool Bool(JsonNode no, string nome, bool padrao)
        {
            var valor = no?[nome];
            return valor is JsonValue v && v.TryGetValue<bool>(out var b) ? b : padrao;
        }

        /// <summary>Dates travel as ISO text without offset, as the app sends them.</summary>
        public static string Data(DateTime data) => data.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
