using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BraviTro.ModelData.DTO;
using BraviTro.ModelData.DTO.EducTurma;
using Flurl.Http;
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Server;
using Xunit;

namespace NorviMex.Tests.Servidor
{
    /// <summary>The server stand-in, through the core's own REST clients.</summary>
    public class ServidorTests : IDisposable
    {
        private readonly string _pasta = Path.Combine(Path.GetTempPath(), "norvimex-srv-" + Guid.NewGuid().ToString("N"));
        private readonly string _url;
        private readonly IAsyncDisposable _servidor;

        public ServidorTests()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            _url = $"http://127.0.0.1:{((IPEndPoint)l.LocalEndpoint).Port}";
            l.Stop();
            _servidor = ServerHost.Start(_url, Path.Combine(AppContext.BaseDirectory, "data.json"), _pasta);
        }

        private async Task<RepositoryRestfulWrapper> Entrar(string login, string senha)
        {
            var rest = new RepositoryRestfulWrapper(_url + "/", null);
            var ret = await rest.UsuarioRestfulService.Post(new UsuarioLoginEnvioDTO { login = login, senha = senha });
            Config.JwtToken = ret.Token;
            return rest;
        }

        [Fact]
        public async Task Login_certo_da_token_e_agenda_do_usuario_e_senha_errada_nao_entra()
        {
            var errado = await Entrar("maria", "errada");
            Assert.False(errado.UsuarioRestfulService.IsLogado);
            await Assert.ThrowsAsync<FlurlHttpException>(() => errado.EventosRestfulService.Get());

            var rest = await Entrar("maria", "1234");
            Assert.True(rest.UsuarioRestfulService.IsLogado);
            var agenda = await rest.EventosRestfulService.Get();
            Assert.Equal(5, agenda.eventos.Count);
            Assert.All(agenda.eventos, e => Assert.NotNull(e.chave));
            Assert.Contains(agenda.propriedades, p => p.programa == "BOVINOCULTURA DE LEITE");
            Assert.Equal(2, agenda.alunos.Count);

            var token = await rest.VerificarToken("maria", "1234");
            Assert.True(token.DataExpiracaoToken > DateTime.UtcNow);
        }

        [Fact]
        public async Task Diagnostico_enviado_volta_no_get_e_no_getall()
        {
            var rest = await Entrar("maria", "1234");
            var diagnostico = new educturmadiagnosticoleite { educturmapessoapropriedadeid = 7002, c2_1_2_1 = "S" };

            var ret = await rest.DiagnosticoLeiteService.Post(new EducTurmaDiagnosticoLeiteEnvioDTO { operacao = "I", educturmadiagnosticoleite = diagnostico });

            Assert.True(ret.IsSucesso);
            var lido = await rest.DiagnosticoLeiteService.Get(7002);
            Assert.Equal("S", lido.c2_1_2_1);
            Assert.True(lido.educturmadiagnosticoleiteid > 0);
            Assert.Contains(await rest.DiagnosticoLeiteService.GetAll(), d => d.educturmapessoapropriedadeid == 7002);
            Assert.Null(await rest.DiagnosticoLeiteService.Get(7001));
        }

        public void Dispose()
        {
            _servidor.DisposeAsync().AsTask().Wait();
            Directory.Delete(_pasta, true);
        }
    }
}
