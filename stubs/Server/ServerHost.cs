// Stand-in for the app's REST server (not available here): every route the app's REST clients call
// (see shared/REST.md), under /api/, case-insensitive, with or without a trailing slash. Answers come from
// the data file and from what the app has sent (Armazem). Every call but login, GetToken and backup needs
// the Bearer JWT issued at login, which tells the server who the user is.
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using static NorviMex.Server.Armazem;

namespace NorviMex.Server
{
    public static class ServerHost
    {
        /// <summary>The app's own OndeEstouEnum.Localhost address.</summary>
        public const string UrlPadrao = "http://localhost:50826";

        /// <summary>How long a token issued at login lasts.</summary>
        public static readonly TimeSpan ValidadeToken = TimeSpan.FromHours(12);

        private const string Emissor = "NorviMex.Server";
        private static readonly SymmetricSecurityKey Chave =
            new SymmetricSecurityKey(Encoding.UTF8.GetBytes("NorviMex stand-in server: key for signing the JWTs"));

        /// <summary>Diagnostic resource -> (property of the envelope holding the model, server id field, child lists).</summary>
        private static readonly Dictionary<string, (string Envelope, string Id, string[] Filhos)> Diagnosticos =
            new Dictionary<string, (string, string, string[])>(StringComparer.OrdinalIgnoreCase)
            {
                ["DiagnosticoPadrao"] = ("educturmadiagnostico", "educturmadiagnosticoid", new string[0]),
                ["DiagnosticoAgroindustria"] = ("diagnostico", "educturmadiagnosticoagroindustriaid", new string[0]),
                ["DiagnosticoApicultura"] = ("diagnostico", "educturmadiagnosticoapiculturaid", new string[0]),
                ["DiagnosticoBovinoculturaCorte"] = ("educturmadiagnosticobovinoculturacorte", "educturmadiagnosticobovinoculturacorteid",
                    new[] { "educturmadiagnosticobovinoculturacortebenfeitoriamaquina", "educturmadiagnosticobovinoculturacortecategoria", "educturmadiagnosticobovinoculturacortepastagem" }),
                ["DiagnosticoGranjaPlusAvicultura"] = ("diagnostico", "educturmadiagnosticogranjaplusaviculturaid", new string[0]),
                ["DiagnosticoGranjaPlusSuinocultura"] = ("diagnostico", "educturmadiagnosticogranjaplussuinoculturaid", new string[0]),
                ["DiagnosticoHorticultura"] = ("educturmadiagnosticohorticultura", "educturmadiagnosticohorticulturaid",
                    new[] { "educturmadiagnosticohorticulturaopcaoresposta", "educturmadiagnosticohorticulturaproducaomedia" }),
                ["DiagnosticoLeite"] = ("educturmadiagnosticoleite", "educturmadiagnosticoleiteid", new string[0]),
                ["DiagnosticoMaisFlorestaPlantada"] = ("diagnostico", "educturmadiagnosticomaisflorestaplantadaid", new string[0]),
                ["DiagnosticoOvinocultura"] = ("diagnostico", "educturmadiagnosticoovinoculturaid", new string[0]),
                ["DiagnosticoPiscicultura"] = ("diagnostico", "educturmadiagnosticopisciculturaid", new string[0]),
            };

        /// <summary>Product fields of a follow-up (educateracompanhamentomaisinovacaoproduto) taken from each posted movement.</summary>
        private static readonly string[] CamposProduto =
        {
            "educdominioidcategoria", "categoria", "qtdemesanterior", "qtdenascimento", "qtdemorte", "qtdeatual", "vendaqtde",
            "vendapesoindividualemkg", "vendarendimentocarcaca", "vendapesoindividualemarroba", "vendavalorunitario",
            "vendavalorunitarioreaiscabeca", "qtdecomprada", "pesomediocompra", "valormedioreaisporcabeca", "valormedioreaisporkg",
            "qtdemovimentoentrada", "qtdemovimentosaida", "pesomediosaida", "pesomediomesanterior", "pesomedioatual",
            "iscadastrocompleto", "uaareanaoinovada", "uaareainovada", "uatotal", "pesomedioentrada", "msgValorUnitario",
            "qtdeareainovada1", "qtdeareainovada2", "qtdeareainovada3", "qtdeareainovada4", "qtdeareainovada5", "qtdeareainovada6"
        };

        /// <summary>Starts the server on <paramref name="url"/> and returns it running; dispose (or StopAsync) to stop it.</summary>
        public static WebApplication Start(string url, string dataFile, string storageFolder)
        {
            var armazem = new Armazem(dataFile, storageFolder);

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.WebHost.ConfigureKestrel(k => k.Limits.MaxRequestBodySize = null);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.Configure<Microsoft.AspNetCore.Http.Features.FormOptions>(o => o.MultipartBodyLengthLimit = long.MaxValue);

            var app = builder.Build();
            app.Use((ctx, proximo) => Autenticar(ctx, proximo, armazem));

            // usuario
            app.MapPost("/api/usuario", async ctx => await Login(ctx, armazem, false));
            app.MapPost("/api/usuario/GetToken", async ctx => await Login(ctx, armazem, true));
            app.MapPut("/api/usuario", async ctx => await AlterarToken(ctx, armazem));

            // eventos
            app.MapGet("/api/eventos", ctx => Json(ctx, Agenda(armazem, UsuarioDe(ctx))));
            app.MapPut("/api/eventos", async ctx => await Whatsapp(ctx, armazem));

            // check-ins, photos, students, logs, backup
            app.MapPost("/api/EducRelatorioEducadorRegistro", async ctx => await Registro(ctx, armazem));
            app.MapPost("/api/EducRelatorioEducadorFoto", async ctx => await Foto(ctx, armazem));
            app.MapPost("/api/PessoaAluno", async ctx => await Aluno(ctx, armazem));
            app.MapPost("/api/log", async ctx => await Logs(ctx, armazem));
            app.MapPost("/api/log/PostLista", async ctx => await Logs(ctx, armazem));
            app.MapPost("/api/backup", async ctx => await Backup(ctx, armazem));

            // follow-up
            app.MapGet("/api/Acompanhamento/AcompanhamentoBovinoculturaCorte", ctx => Json(ctx, Acompanhamentos(armazem, UsuarioDe(ctx), null)));
            app.MapGet("/api/Acompanhamento/AcompanhamentoBovinoculturaCorte/{id:int}", ctx =>
                Json(ctx, Acompanhamentos(armazem, UsuarioDe(ctx), int.Parse((string)ctx.Request.RouteValues["id"]))));
            app.MapPost("/api/Acompanhamento/AcompanhamentoBovinoculturaCorte", async ctx => await Acompanhamento(ctx, armazem));

            // the 11 diagnostics
            app.MapPost("/api/{recurso}", async ctx => await DiagnosticoPost(ctx, armazem));
            app.MapGet("/api/{recurso}", ctx => DiagnosticoGet(ctx, armazem, false));
            app.MapGet("/api/{recurso}/GetAll", ctx => DiagnosticoGet(ctx, armazem, true));

            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        // ---------------------------------------------------------------- authentication

        private static Task Autenticar(HttpContext ctx, RequestDelegate proximo, Armazem armazem)
        {
            var caminho = (ctx.Request.Path.Value ?? "").TrimEnd('/').ToLowerInvariant();
            var livre = !caminho.StartsWith("/api/")
                || (HttpMethods.IsPost(ctx.Request.Method) && (caminho == "/api/usuario" || caminho == "/api/usuario/gettoken" || caminho == "/api/backup"));

            var usuario = UsuarioDoToken(ctx, armazem);
            if (usuario == null && !livre)
            {
                ctx.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return Task.CompletedTask;
            }
            ctx.Items["usuario"] = usuario;
            return proximo(ctx);
        }

        private static JsonObject UsuarioDoToken(HttpContext ctx, Armazem armazem)
        {
            var cabecalho = ctx.Request.Headers.Authorization.ToString();
            if (!cabecalho.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            try
            {
                var manipulador = new JwtSecurityTokenHandler { MapInboundClaims = false };
                var principal = manipulador.ValidateToken(cabecalho.Substring(7).Trim(), new TokenValidationParameters
                {
                    ValidIssuer = Emissor,
                    ValidAudience = Emissor,
                    IssuerSigningKey = Chave,
                    ClockSkew = TimeSpan.FromSeconds(30)
                }, out _);
                return int.TryParse(principal.FindFirst("usuarioid")?.Value, out var id) ? armazem.Usuario(id) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static JsonObject UsuarioDe(HttpContext ctx) => ctx.Items["usuario"] as JsonObject;

        private static string GerarToken(JsonObject usuario, DateTime agora, DateTime expira)
        {
            var token = new JwtSecurityToken(
                Emissor, Emissor,
                new[]
                {
                    new Claim(JwtRegisteredClaimNames.Sub, Str(usuario, "login") ?? ""),
                    new Claim("usuarioid", Int(usuario, "usuarioid").ToString()),
                    new Claim("pessoaid", Int(usuario, "pessoaid").ToString()),
                    new Claim("login", Str(usuario, "login") ?? ""),
                    new Claim("nome", Str(usuario, "nome") ?? "")
                },
                agora, expira,
                new SigningCredentials(Chave, SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }

        // ---------------------------------------------------------------- usuario

        /// <summary>
        /// POST usuario (login) and usuario/GetToken. A wrong login or password is answered 200 with
        /// usuarioid 0 on login (the app shows "Usuário e/ou senha inválidos"), 401 on GetToken.
        /// </summary>
        private static async Task Login(HttpContext ctx, Armazem armazem, bool somenteToken)
        {
            var envio = await Ler(ctx);
            var usuario = armazem.UsuarioPorLogin(Str(envio, "login"));
            if (usuario == null || Str(usuario, "senha") != Str(envio, "senha"))
            {
                if (somenteToken)
                {
                    ctx.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                await Json(ctx, new JsonObject { ["usuarioid"] = 0, ["pessoaid"] = 0, ["Token"] = null, ["Hash"] = null });
                return;
            }

            var agora = DateTime.UtcNow;
            var expira = agora.Add(ValidadeToken);
            if (!somenteToken)
                armazem.Alterar(() => Dispositivo(armazem, usuario, envio));

            await Json(ctx, new JsonObject
            {
                ["usuarioid"] = Int(usuario, "usuarioid"),
                ["pessoaid"] = Int(usuario, "pessoaid"),
                ["nome"] = Str(usuario, "nome"),
                ["login"] = Str(usuario, "login"),
                ["DataAutenticacao"] = Data(agora.ToLocalTime()),
                ["DataExpiracaoToken"] = Data(expira.ToLocalTime()),
                ["tipo"] = Str(usuario, "tipo"),
                ["sexo"] = Str(usuario, "sexo"),
                ["Token"] = GerarToken(usuario, agora, expira),
                ["Hash"] = null
            });
        }

        /// <summary>Keeps the device a user signs in from (build, version, id, push token).</summary>
        private static bool Dispositivo(Armazem armazem, JsonObject usuario, JsonNode envio)
        {
            var lista = armazem.Lista("dispositivos");
            var usuarioid = Int(usuario, "usuarioid");
            var identificacao = Str(envio, "identificacao");
            var atual = lista.OfType<JsonObject>().FirstOrDefault(d => Int(d, "usuarioid") == usuarioid && Str(d, "identificacao") == identificacao);
            if (atual == null)
            {
                atual = new JsonObject { ["usuarioid"] = usuarioid, ["identificacao"] = identificacao };
                lista.Add(atual);
            }
            foreach (var campo in new[] { "build", "versao", "tokenDeMensagem" })
                if (envio is JsonObject objeto && objeto.ContainsKey(campo))
                    atual[campo] = envio[campo]?.DeepClone();
            atual["datahora"] = Data(DateTime.Now);
            return true;
        }

        /// <summary>PUT usuario: the device's new push token.</summary>
        private static async Task AlterarToken(HttpContext ctx, Armazem armazem)
        {
            var envio = await Ler(ctx);
            armazem.Alterar(() => Dispositivo(armazem, UsuarioDe(ctx), envio));
            await Json(ctx, JsonValue.Create(true));
        }

        // ---------------------------------------------------------------- eventos

        /// <summary>
        /// GET eventos: the user's events (dates filled from "dia"/"inicio"/"fim" relative to today), with
        /// the WhatsApp numbers the app sent; events whose check-ins the server has received are done and
        /// left out. Students are the seed ones plus those the app registered; properties from the data.
        /// </summary>
        private static JsonObject Agenda(Armazem armazem, JsonObject usuario) => armazem.Ler(() =>
        {
            var usuarioid = Int(usuario, "usuarioid");
            var pessoaid = Int(usuario, "pessoaid");
            var hoje = DateTime.Today;

            var realizados = new HashSet<string>(armazem.Lista("registros").OfType<JsonObject>()
                .Where(r => Int(r, "usuarioid") == usuarioid && Bool(r, "isregistroativo", true))
                .Select(r => Str(r, "chave")));
            var whatsapp = armazem.Lista("whatsapp").OfType<JsonObject>()
                .GroupBy(w => Int(w, "educturmapessoapropriedadeid"))
                .ToDictionary(g => g.Key, g => Str(g.Last(), "whatsapp"));

            var eventos = new JsonArray();
            foreach (var seed in armazem.DoUsuario(usuario, "eventos"))
            {
                if (realizados.Contains(Str(seed, "chave")))
                    continue;
                var evento = seed.DeepClone().AsObject();
                if (evento.ContainsKey("dia"))
                {
                    var dia = hoje.AddDays(Int(evento, "dia"));
                    var diafim = evento.ContainsKey("diafim") ? hoje.AddDays(Int(evento, "diafim")) : dia;
                    evento["datainicio"] = Data(dia + Hora(Str(evento, "inicio"), 8));
                    evento["datafim"] = Data(diafim + Hora(Str(evento, "fim"), 17));
                }
                foreach (var auxiliar in new[] { "dia", "diafim", "inicio", "fim" })
                    evento.Remove(auxiliar);
                var propriedadeid = Int(evento, "educturmapessoapropriedadeid");
                if (propriedadeid != 0 && whatsapp.TryGetValue(propriedadeid, out var numero))
                    evento["whatsapp"] = numero;
                eventos.Add(evento);
            }

            var alunos = new JsonArray();
            var pares = new HashSet<(int, int)>();
            foreach (var aluno in armazem.DoUsuario(usuario, "alunos")
                         .Concat(armazem.Lista("alunos").OfType<JsonObject>().Where(a => Int(a, "pessoaidinstrutor") == pessoaid)))
            {
                if (!pares.Add((Int(aluno, "pessoaidaluno"), Int(aluno, "educturmaid"))))
                    continue;
                var copia = aluno.DeepClone().AsObject();
                copia["pessoaidinstrutor"] = pessoaid;
                alunos.Add(copia);
            }

            var propriedades = new JsonArray(armazem.DoUsuario(usuario, "propriedades").Select(p => (JsonNode)p.DeepClone()).ToArray());
            return new JsonObject { ["eventos"] = eventos, ["alunos"] = alunos, ["propriedades"] = propriedades, ["Hash"] = null };
        });

        private static TimeSpan Hora(string texto, int padrao) =>
            TimeSpan.TryParse(texto ?? "", out var hora) ? hora : TimeSpan.FromHours(padrao);

        /// <summary>PUT eventos: the producer's WhatsApp number, shown on the property's events from now on.</summary>
        private static async Task Whatsapp(HttpContext ctx, Armazem armazem)
        {
            var envio = await Ler(ctx);
            armazem.Alterar(() =>
            {
                var propriedadeid = Int(envio, "educturmapessoapropriedadeid");
                var lista = armazem.Lista("whatsapp");
                foreach (var antigo in lista.OfType<JsonObject>().Where(w => Int(w, "educturmapessoapropriedadeid") == propriedadeid).ToList())
                    lista.Remove(antigo);
                lista.Add(new JsonObject
                {
                    ["educturmapessoapropriedadeid"] = propriedadeid,
                    ["whatsapp"] = Str(envio, "whatsapp"),
                    ["usuarioid"] = Int(UsuarioDe(ctx), "usuarioid"),
                    ["datahora"] = Data(DateTime.Now)
                });
                return true;
            });
            await Json(ctx, JsonValue.Create(true));
        }

        // ---------------------------------------------------------------- check-ins, photos, students, logs, backup

        /// <summary>POST EducRelatorioEducadorRegistro: keeps the check-in; answers the keys of the events the user has check-ins for.</summary>
        private static async Task Registro(HttpContext ctx, Armazem armazem)
        {
            var envio = await Ler(ctx);
            var usuarioid = Int(UsuarioDe(ctx), "usuarioid");
            var chaves = armazem.Alterar(() =>
            {
                var lista = armazem.Lista("registros");
                var registro = envio.DeepClone().AsObject();
                registro.Remove("Hash");
                registro["usuarioid"] = usuarioid;
                var antigo = lista.OfType<JsonObject>().FirstOrDefault(r => Int(r, "usuarioid") == usuarioid
                    && Str(r, "chave") == Str(envio, "chave") && Int(r, "eventoregistroid") == Int(envio, "eventoregistroid"));
                if (antigo != null)
                {
                    registro["educrelatorioeducadorregistroid"] = Int(antigo, "educrelatorioeducadorregistroid");
                    lista.Remove(antigo);
                }
                else
                    registro["educrelatorioeducadorregistroid"] = armazem.NovoId();
                lista.Add(registro);
                return lista.OfType<JsonObject>().Where(r => Int(r, "usuarioid") == usuarioid)
                    .Select(r => Str(r, "chave")).Distinct().ToList();
            });
            await Json(ctx, new JsonObject
            {
                ["DataHora"] = Data(DateTime.Now),
                ["chaves"] = new JsonArray(chaves.Select(c => (JsonNode)c).ToArray())
            });
        }

        /// <summary>POST EducRelatorioEducadorFoto (multipart): the file goes to storage/fotos/&lt;chave&gt;/, its fields to the state.</summary>
        private static async Task Foto(HttpContext ctx, Armazem armazem)
        {
            var form = await ctx.Request.ReadFormAsync();
            var arquivo = form.Files["foto"];
            var chave = form["chave"].ToString();
            if (arquivo == null)
            {
                await Json(ctx, new JsonObject { ["IsSucesso"] = false, ["chave"] = chave });
                return;
            }

            var pasta = Path.Combine(armazem.Pasta, "fotos", NomeSeguro(chave));
            Directory.CreateDirectory(pasta);
            var caminho = Path.Combine(pasta, NomeSeguro(form["eventofotoid"] + "_" + Path.GetFileName(arquivo.FileName)));
            using (var destino = File.Create(caminho))
                await arquivo.CopyToAsync(destino);

            armazem.Alterar(() =>
            {
                var foto = new JsonObject { ["educrelatorioeducadorfotoid"] = armazem.NovoId(), ["usuarioid"] = Int(UsuarioDe(ctx), "usuarioid") };
                foreach (var campo in new[] { "chave", "evfcod", "nome", "datahorafoto", "eventofotoid", "comentariofoto" })
                    foto[campo] = form.ContainsKey(campo) ? form[campo].ToString() : null;
                foto["arquivo"] = Path.GetRelativePath(armazem.Pasta, caminho);
                foto["tamanho"] = arquivo.Length;
                armazem.Lista("fotos").Add(foto);
                return true;
            });
            await Json(ctx, new JsonObject { ["IsSucesso"] = true, ["chave"] = chave });
        }

        /// <summary>POST PessoaAluno: keeps the student (giving it a pessoaidaluno when new) and enrols it in the class.</summary>
        private static async Task Aluno(HttpContext ctx, Armazem armazem)
        {
            var envio = await Ler(ctx);
            var usuario = UsuarioDe(ctx);
            var aluno = envio?["EventoPessoa"] as JsonObject;
            if (aluno == null)
            {
                await Json(ctx, new JsonObject { ["pessoaidaluno"] = 0, ["educturmapessoaid"] = 0, ["issincronizado"] = false });
                return;
            }

            var retorno = armazem.Alterar(() =>
            {
                var novo = aluno.DeepClone().AsObject();
                novo.Remove("Hash");
                novo["pessoaidinstrutor"] = Int(usuario, "pessoaid");
                novo["datamatricula"] = envio["datamatricula"]?.DeepClone() ?? Data(DateTime.Now);
                var educturmaid = Int(novo, "educturmaid");
                var cpf = Documento(Str(novo, "cpfcnpj"));

                var conhecidos = armazem.Usuarios.SelectMany(u => armazem.DoUsuario(u, "alunos")).Concat(armazem.Lista("alunos").OfType<JsonObject>()).ToList();
                var pessoaidaluno = Int(novo, "pessoaidaluno");
                if (pessoaidaluno == 0)
                    pessoaidaluno = conhecidos.Where(a => cpf != "" && Documento(Str(a, "cpfcnpj")) == cpf).Select(a => Int(a, "pessoaidaluno")).FirstOrDefault();
                if (pessoaidaluno == 0)
                    pessoaidaluno = armazem.NovoId();
                novo["pessoaidaluno"] = pessoaidaluno;

                var lista = armazem.Lista("alunos");
                var antigo = lista.OfType<JsonObject>().FirstOrDefault(a => Int(a, "pessoaidaluno") == pessoaidaluno && Int(a, "educturmaid") == educturmaid);
                var educturmapessoaid = antigo != null ? Int(antigo, "educturmapessoaid") : armazem.NovoId();
                if (antigo != null)
                    lista.Remove(antigo);
                novo["educturmapessoaid"] = educturmapessoaid;
                lista.Add(novo);
                return new JsonObject { ["pessoaidaluno"] = pessoaidaluno, ["educturmapessoaid"] = educturmapessoaid, ["issincronizado"] = true };
            });
            await Json(ctx, retorno);
        }

        private static string Documento(string texto) => new string((texto ?? "").Where(char.IsLetterOrDigit).ToArray());

        /// <summary>POST log and log/PostLista: one entry or an array of them.</summary>
        private static async Task Logs(HttpContext ctx, Armazem armazem)
        {
            var envio = await Ler(ctx);
            var itens = envio is JsonArray array ? array.OfType<JsonObject>().ToList() : new List<JsonObject> { envio as JsonObject };
            var quantidade = armazem.Alterar(() =>
            {
                foreach (var item in itens.Where(i => i != null))
                {
                    var log = item.DeepClone().AsObject();
                    log.Remove("Hash");
                    log["applogid"] = armazem.NovoId();
                    if (Int(log, "usuarioid") == 0)
                        log["usuarioid"] = Int(UsuarioDe(ctx), "usuarioid");
                    armazem.Lista("logs").Add(log);
                }
                return itens.Count;
            });
            await Json(ctx, new JsonObject { ["IsSucesso"] = true, ["quantidade"] = quantidade });
        }

        /// <summary>POST backup (multipart, no token): the zip and the JSON dump go to storage/backups/&lt;time&gt;_&lt;login&gt;/.</summary>
        private static async Task Backup(HttpContext ctx, Armazem armazem)
        {
            var form = await ctx.Request.ReadFormAsync();
            var texto = form["str"].ToString();
            JsonNode dump = null;
            try { dump = JsonNode.Parse(texto); } catch (Exception) { }
            var login = Str(dump, "login") ?? Str(UsuarioDe(ctx), "login") ?? "anonimo";

            var pasta = Path.Combine(armazem.Pasta, "backups", DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + NomeSeguro(login));
            Directory.CreateDirectory(pasta);
            await File.WriteAllTextAsync(Path.Combine(pasta, "str.json"), texto);
            foreach (var arquivo in form.Files)
                using (var destino = File.Create(Path.Combine(pasta, NomeSeguro(Path.GetFileName(arquivo.FileName ?? arquivo.Name)))))
                    await arquivo.CopyToAsync(destino);

            armazem.Alterar(() =>
            {
                armazem.Lista("backups").Add(new JsonObject
                {
                    ["login"] = login,
                    ["identificacao"] = Str(dump, "identificacao"),
                    ["build"] = Str(dump, "build"),
                    ["versao"] = Str(dump, "versao"),
                    ["datahora"] = Data(DateTime.Now),
                    ["pasta"] = Path.GetRelativePath(armazem.Pasta, pasta),
                    ["arquivos"] = new JsonArray(form.Files.Select(f => (JsonNode)f.FileName).ToArray())
                });
                return true;
            });
            await Json(ctx, new JsonObject { ["IsSucesso"] = true });
        }

        private static string NomeSeguro(string nome)
        {
            var invalidos = Path.GetInvalidFileNameChars();
            var limpo = new string((nome ?? "").Select(c => invalidos.Contains(c) ? '_' : c).ToArray()).Trim('.', ' ');
            return limpo == "" ? "_" : limpo;
        }

        // ---------------------------------------------------------------- diagnostics

        /// <summary>POST api/&lt;R&gt;: keeps the model of the envelope (one per property), giving it a server id when new.</summary>
        private static async Task DiagnosticoPost(HttpContext ctx, Armazem armazem)
        {
            if (!Diagnosticos.TryGetValue((string)ctx.Request.RouteValues["recurso"], out var tipo))
            {
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            var recurso = Diagnosticos.Keys.First(k => string.Equals(k, (string)ctx.Request.RouteValues["recurso"], StringComparison.OrdinalIgnoreCase));
            var envio = await Ler(ctx);
            if (!(envio?[tipo.Envelope] is JsonObject modelo))
            {
                await Json(ctx, new JsonObject { ["IsSucesso"] = false });
                return;
            }

            var usuarioid = Int(UsuarioDe(ctx), "usuarioid");
            armazem.Alterar(() =>
            {
                var lista = armazem.Diagnosticos(recurso);
                var id = Int(modelo, tipo.Id);
                var propriedadeid = Int(modelo, "educturmapessoapropriedadeid");
                var antigo = lista.OfType<JsonObject>().FirstOrDefault(d => id != 0
                    ? Int(d["dado"], tipo.Id) == id
                    : propriedadeid != 0 && Int(d["dado"], "educturmapessoapropriedadeid") == propriedadeid);
                if (antigo != null)
                {
                    id = Int(antigo["dado"], tipo.Id);
                    lista.Remove(antigo);
                }
                else if (id == 0)
                    id = armazem.NovoId();

                var dado = modelo.DeepClone().AsObject();
                dado[tipo.Id] = id;
                // Kept as the app's row is once sent: synced if finished, no longer being edited.
                dado["issincronizado"] = dado["isfinalizado"]?.GetValue<bool>() ?? false;
                dado["iseditando"] = false;
                foreach (var filho in tipo.Filhos)
                    foreach (var item in (dado[filho] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                        if (item.ContainsKey(tipo.Id))
                            item[tipo.Id] = id;
                lista.Add(new JsonObject
                {
                    ["usuarioid"] = usuarioid,
                    ["operacao"] = Str(envio, "operacao"),
                    ["datahora"] = Data(DateTime.Now),
                    ["dado"] = dado
                });
                return true;
            });
            await Json(ctx, new JsonObject { ["IsSucesso"] = true });
        }

        /// <summary>
        /// GET api/&lt;R&gt;?educturmapessoapropriedadeid=N (the model or null) and GET api/&lt;R&gt;/GetAll (array).
        /// A user sees the diagnostics of their properties and those they sent.
        /// </summary>
        private static Task DiagnosticoGet(HttpContext ctx, Armazem armazem, bool todos)
        {
            if (!Diagnosticos.TryGetValue((string)ctx.Request.RouteValues["recurso"], out var tipo))
            {
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
                return Task.CompletedTask;
            }
            var recurso = Diagnosticos.Keys.First(k => string.Equals(k, (string)ctx.Request.RouteValues["recurso"], StringComparison.OrdinalIgnoreCase));
            var usuario = UsuarioDe(ctx);
            var usuarioid = Int(usuario, "usuarioid");
            var minhas = new HashSet<int>(armazem.DoUsuario(usuario, "propriedades").Select(p => Int(p, "educturmapessoapropriedadeid")));
            int.TryParse(ctx.Request.Query["educturmapessoapropriedadeid"].ToString(), out var propriedadeid);

            var visiveis = armazem.Ler(() => armazem.Diagnosticos(recurso).OfType<JsonObject>()
                .Where(d => Int(d, "usuarioid") == usuarioid || minhas.Contains(Int(d["dado"], "educturmapessoapropriedadeid")))
                .Select(d => Completar(d["dado"].DeepClone().AsObject(), tipo.Filhos))
                .ToList());

            if (todos)
                return Json(ctx, new JsonArray(visiveis.Cast<JsonNode>().ToArray()));
            return Json(ctx, visiveis.LastOrDefault(d => Int(d, "educturmapessoapropriedadeid") == propriedadeid));
        }

        /// <summary>The app needs the child lists as arrays, never null.</summary>
        private static JsonObject Completar(JsonObject dado, string[] filhos)
        {
            foreach (var filho in filhos)
                if (!(dado[filho] is JsonArray))
                    dado[filho] = new JsonArray();
            return dado;
        }

        // ---------------------------------------------------------------- follow-up

        /// <summary>GET Acompanhamento/AcompanhamentoBovinoculturaCorte[/{id}]: follow-ups of the property (or of all the user's).</summary>
        private static JsonArray Acompanhamentos(Armazem armazem, JsonObject usuario, int? propriedadeid) => armazem.Ler(() =>
        {
            var minhas = new HashSet<int>(armazem.DoUsuario(usuario, "propriedades").Select(p => Int(p, "educturmapessoapropriedadeid")));
            var usuarioid = Int(usuario, "usuarioid");
            return new JsonArray(armazem.Lista("acompanhamentos").OfType<JsonObject>()
                .Where(a => propriedadeid.HasValue
                    ? Int(a, "educturmapessoapropriedadeid") == propriedadeid.Value
                    : Int(a, "auditoriausuarioid") == usuarioid || minhas.Contains(Int(a, "educturmapessoapropriedadeid")))
                .OrderBy(a => Int(a, "anomes"))
                .Select(a => a.DeepClone())
                .ToArray());
        });

        /// <summary>POST Acompanhamento/AcompanhamentoBovinoculturaCorte: keeps the month's follow-up; answers its server id.</summary>
        private static async Task Acompanhamento(HttpContext ctx, Armazem armazem)
        {
            var envio = await Ler(ctx) as JsonObject;
            if (envio == null)
            {
                await Json(ctx, JsonValue.Create(0));
                return;
            }
            var usuarioid = Int(UsuarioDe(ctx), "usuarioid");
            var id = armazem.Alterar(() =>
            {
                var lista = armazem.Lista("acompanhamentos");
                var propriedadeid = Int(envio, "educturmapessoapropriedadeid");
                var ano = Int(envio, "ano");
                var mes = Int(envio, "mes");
                var novoId = Int(envio, "educateracompanhamentomaisinovacaoid");
                var antigo = lista.OfType<JsonObject>().FirstOrDefault(a => novoId != 0
                    ? Int(a, "educateracompanhamentomaisinovacaoid") == novoId
                    : Int(a, "educturmapessoapropriedadeid") == propriedadeid && Int(a, "ano") == ano && Int(a, "mes") == mes);
                if (antigo != null)
                {
                    novoId = Int(antigo, "educateracompanhamentomaisinovacaoid");
                    lista.Remove(antigo);
                }
                else if (novoId == 0)
                    novoId = armazem.NovoId();

                var produtosAntigos = (antigo?["educateracompanhamentomaisinovacaoproduto"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().ToList();
                var produtos = new JsonArray();
                foreach (var movimento in (envio["MovimentacaoRebanho"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                {
                    var produto = new JsonObject();
                    var produtoid = Int(movimento, "educateracompanhamentomaisinovacaoprodutoid");
                    if (produtoid == 0)
                        produtoid = produtosAntigos.Where(p => Int(p, "educdominioidcategoria") == Int(movimento, "educdominioidcategoria"))
                            .Select(p => Int(p, "educateracompanhamentomaisinovacaoprodutoid")).FirstOrDefault();
                    produto["educateracompanhamentomaisinovacaoprodutoid"] = produtoid != 0 ? produtoid : armazem.NovoId();
                    produto["educateracompanhamentomaisinovacaoid"] = novoId;
                    foreach (var campo in CamposProduto.Where(movimento.ContainsKey))
                        produto[campo] = movimento[campo]?.DeepClone();
                    produtos.Add(produto);
                }

                lista.Add(new JsonObject
                {
                    ["educateracompanhamentomaisinovacaoid"] = novoId,
                    ["educturmapessoapropriedadeid"] = propriedadeid,
                    ["ano"] = ano,
                    ["mes"] = mes,
                    ["anomes"] = ano * 100 + mes,
                    ["sistemaproducao"] = envio["sistemaproducao"]?.DeepClone(),
                    ["isfazgestao"] = envio["isfazgestao"]?.DeepClone(),
                    ["tamanhototalpropriedade"] = envio["tamanhototalpropriedade"]?.DeepClone(),
                    ["areaprodutiva"] = envio["areaprodutiva"]?.DeepClone(),
                    ["coemensal"] = envio["coemensal"]?.DeepClone(),
                    ["outrasreceitas"] = envio["outrasreceitas"]?.DeepClone(),
                    ["auditoriadatahora"] = Data(DateTime.Now),
                    ["auditoriausuarioid"] = usuarioid,
                    ["educateracompanhamentomaisinovacaoproduto"] = produtos
                });
                return novoId;
            });
            await Json(ctx, JsonValue.Create(id));
        }

        // ---------------------------------------------------------------- JSON in and out

        private static async Task<JsonNode> Ler(HttpContext ctx)
        {
            using var leitor = new StreamReader(ctx.Request.Body, Encoding.UTF8);
            var texto = await leitor.ReadToEndAsync();
            try { return string.IsNullOrWhiteSpace(texto) ? null : JsonNode.Parse(texto); }
            catch (Exception) { return null; }
        }

        private static Task Json(HttpContext ctx, JsonNode resposta)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(resposta?.ToJsonString(Armazem.Opcoes) ?? "null");
        }
    }
}
