/*
 * Centralizes the REST clients the app uses and the global connection settings they read.
 * Construction or SetUrl writes the base address into the shared Config.Servidor with an "api"
 * segment appended and keeps the bare address in a static field. VerificarToken gets a JWT from
 * the user service, stores it in Config.JwtToken and reads its expiry. Each client property builds
 * its service on first access from the Config.Servidor value at that moment, then returns the same
 * instance. Because Config and the base address are static, every instance shares them, and the
 * last SetUrl or constructor call decides the address.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Services;
using NorviMex.Core.WebApiRepository;
using NorviMex.Core.WebApiRepository.AcompanhamentoApi;
using NorviMex.Core.WebApiRepository.DiagnosticoApi;
using BraviTro.ModelData.DTO;
using Flurl;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Threading.Tasks;

namespace NorviMex.Core.Repository
{
    public class RepositoryRestfulWrapper : IDisposable
    {
        /// <summary>
        /// Each backing field starts null and is filled by its property on first use, then reused
        /// for the life of this wrapper.
        /// </summary>
        private AcompanhamentoBovinoculturaCorteRestfulService _AcompanhamentoBovinoculturaCorteRestfulService;
        private BackupRestfulService _BackupService;
        private DiagnosticoPadraoRestfulService _DiagnosticoPadraoService;
        private DiagnosticoAgroindustriaRestfulService _DiagnosticoAgroindustriaService;
        private DiagnosticoApiculturaRestfulService _DiagnosticoApiculturaService;
        private DiagnosticoBovinoculturaCorteRestfulService _DiagnosticoBovinoculturaCorteService;
        private DiagnosticoGranjaPlusAviculturaRestfulService _DiagnosticoGranjaPlusAviculturaService;
        private DiagnosticoGranjaPlusSuinoculturaRestfulService _DiagnosticoGranjaPlusSuinoculturaService;
        private DiagnosticoHorticulturaService _DiagnosticoHorticulturaService;
        private DiagnosticoBovinoculturaLeiteService _DiagnosticoLeiteService;
        private DiagnosticoMaisFlorestaPlantadaRestfulService _DiagnosticoMaisFlorestaPlantadaService;
        private DiagnosticoOvinoculturaRestfulService _DiagnosticoOvinoculturaService;
        private DiagnosticoPisciculturaRestfulService _DiagnosticoPisciculturaService;
        private EducRelatorioEducadorRegistroRestfulService _EducRelatorioEducadoRegistroService;
        private EducRelatorioEducadorFotoRestfulService _EducRelatorioEducadorFotoService;
        private EventosRestfulService _EventoService;
        private UsuarioRestfulService _UsuarioService;
        private LogRestfulService _LogRestfulService;
        private PessoaAlunoResfulService _PessoaAlunoResfulService;
        /// <summary>
        /// Static, so all wrapper instances share one base address; Dispose on any instance
        /// restores Config.Servidor from whatever was set last.
        /// </summary>
        private static String _UrlBase;

        /// <summary>
        /// UtilCore.GetUrlRest turns the enum into an address string, then the call chains to the
        /// string constructor below.
        /// </summary>
        public RepositoryRestfulWrapper(OndeEstouEnum url, String token) : this(UtilCore.GetUrlRest(url), token)
        {
        }

        public RepositoryRestfulWrapper(String url, String token)
        {
            // The address must be set before any client property is read, since each client is
            // created from Config.Servidor.
            SetUrl(url);
            // The token goes into the shared Config, so it replaces the token for all wrappers,
            // not just this one.
            Config.JwtToken = token;
        }

        public void SetUrl(String url)
        {
            // The address is kept without the "api" segment so Dispose can rebuild Config.Servidor
            // from it.
            _UrlBase = url;
            Config.Servidor = new Url(url);
            // Flurl's Url.AppendPathSegment changes the Url in place, so Config.Servidor itself
            // now ends in /api: a base "x" becomes "x/api".
            Config.Servidor.AppendPathSegment("api");
        }

        /// <summary>
        /// Returns the new token and its expiry, and also makes the token global through
        /// Config.JwtToken.
        /// </summary>
        public async Task<UsuarioLoginRetornoDTO> VerificarToken(String login, string senha)
        {
            UsuarioLoginRetornoDTO ret = new UsuarioLoginRetornoDTO();
            // Reading UsuarioRestfulService creates the user client on first use, built from the
            // current Config.Servidor.
            var d = await UsuarioRestfulService.GetToken(login, senha);
            // The token is stored globally before it is parsed, so if parsing throws, the stored
            // token stays in place.
            Config.JwtToken = d.Token;
            ret.Token = d.Token;

            var jwt = new JwtSecurityTokenHandler();
            // ReadToken only parses the JWT and does not check its signature. It throws if the
            // string is not a well-formed token.
            SecurityToken tk = jwt.ReadToken(d.Token);


            // ValidTo is read from the token's exp claim and is a UTC DateTime.
            ret.DataExpiracaoToken = tk.ValidTo;
            return ret;
        }

        public AcompanhamentoBovinoculturaCorteRestfulService AcompanhamentoBovinoculturaCorteRestfulService
        {
            get
            {
                // The client is created once. Changing the address later through SetUrl does not
                // rebuild clients that already exist.
                if (_AcompanhamentoBovinoculturaCorteRestfulService == null)
                    _AcompanhamentoBovinoculturaCorteRestfulService = new AcompanhamentoBovinoculturaCorteRestfulService(Config.Servidor);
                return _AcompanhamentoBovinoculturaCorteRestfulService;
            }
        }

        public BackupRestfulService BackupService
        {
            get
            {
                // Same pattern as the properties above: it is built from Config.Servidor on first
                // access only.
                if (_BackupService == null)
                    _BackupService = new BackupRestfulService(Config.Servidor);
                return _BackupService;
            }
        }

        public DiagnosticoPadraoRestfulService DiagnosticoPadraoService
        {
            get
            {
                // Once cached, the same instance is returned even if SetUrl is called afterwards.
                if (_DiagnosticoPadraoService == null)
                    _DiagnosticoPadraoService = new DiagnosticoPadraoRestfulService(Config.Servidor);
                return _DiagnosticoPadraoService;
            }
        }

        public DiagnosticoAgroindustriaRestfulService DiagnosticoAgroindustriaService
        {
            get
            {
                if (_DiagnosticoAgroindustriaService == null)
                    _DiagnosticoAgroindustriaService = new DiagnosticoAgroindustriaRestfulService(Config.Servidor);
                return _DiagnosticoAgroindustriaService;
            }
        }

        public DiagnosticoApiculturaRestfulService DiagnosticoApiculturaService
        {
            get
            {
                if (_DiagnosticoApiculturaService == null)
                    _DiagnosticoApiculturaService = new DiagnosticoApiculturaRestfulService(Config.Servidor);
                return _DiagnosticoApiculturaService;
            }
        }

        public DiagnosticoBovinoculturaCorteRestfulService DiagnosticoBovinoculturaCorteService
        {
            get
            {
                if (_DiagnosticoBovinoculturaCorteService == null)
                    _DiagnosticoBovinoculturaCorteService = new DiagnosticoBovinoculturaCorteRestfulService(Config.Servidor);
                return _DiagnosticoBovinoculturaCorteService;
            }
        }

        public DiagnosticoGranjaPlusAviculturaRestfulService DiagnosticoGranjaPlusAviculturaService
        {
            get
            {
                if (_DiagnosticoGranjaPlusAviculturaService == null)
                    _DiagnosticoGranjaPlusAviculturaService = new DiagnosticoGranjaPlusAviculturaRestfulService(Config.Servidor);
                return _DiagnosticoGranjaPlusAviculturaService;
            }
        }

        public DiagnosticoGranjaPlusSuinoculturaRestfulService DiagnosticoGranjaPlusSuinoculturaService
        {
            get
            {
                if (_DiagnosticoGranjaPlusSuinoculturaService == null)
                    _DiagnosticoGranjaPlusSuinoculturaService = new DiagnosticoGranjaPlusSuinoculturaRestfulService(Config.Servidor);
                return _DiagnosticoGranjaPlusSuinoculturaService;
            }
        }

        public DiagnosticoHorticulturaService DiagnosticoHorticulturaService
        {
            get
            {
                // This service gets the same shared Config.Servidor as the clients named
                // RestfulService.
                if (_DiagnosticoHorticulturaService == null)
                    _DiagnosticoHorticulturaService = new DiagnosticoHorticulturaService(Config.Servidor);
                return _DiagnosticoHorticulturaService;
            }
        }

        public DiagnosticoBovinoculturaLeiteService DiagnosticoLeiteService
        {
            get
            {
                if (_DiagnosticoLeiteService == null)
                    _DiagnosticoLeiteService = new DiagnosticoBovinoculturaLeiteService(Config.Servidor);
                return _DiagnosticoLeiteService;
            }
        }

        public DiagnosticoMaisFlorestaPlantadaRestfulService DiagnosticoMaisFlorestaPlantadaService
        {
            get
            {
                if (_DiagnosticoMaisFlorestaPlantadaService == null)
                    _DiagnosticoMaisFlorestaPlantadaService = new DiagnosticoMaisFlorestaPlantadaRestfulService(Config.Servidor);
                return _DiagnosticoMaisFlorestaPlantadaService;
            }
        }

        public DiagnosticoOvinoculturaRestfulService DiagnosticoOvinoculturaService
        {
            get
            {
                if (_DiagnosticoOvinoculturaService == null)
                    _DiagnosticoOvinoculturaService = new DiagnosticoOvinoculturaRestfulService(Config.Servidor);
                return _DiagnosticoOvinoculturaService;
            }
        }

        public DiagnosticoPisciculturaRestfulService DiagnosticoPisciculturaService
        {
            get
            {
                if (_DiagnosticoPisciculturaService == null)
                    _DiagnosticoPisciculturaService = new DiagnosticoPisciculturaRestfulService(Config.Servidor);
                return _DiagnosticoPisciculturaService;
            }
        }

        public EducRelatorioEducadorRegistroRestfulService EducRelatorioEducadoRegistroService
        {
            get
            {
                // The field name drops a letter compared with the type it holds, but it is still
                // the cache for that type.
                if (_EducRelatorioEducadoRegistroService == null)
                    _EducRelatorioEducadoRegistroService = new EducRelatorioEducadorRegistroRestfulService(Config.Servidor);
                return _EducRelatorioEducadoRegistroService;
            }
        }

        public EducRelatorioEducadorFotoRestfulService EducRelatorioEducadorFotoService
        {
            get
            {
                if (_EducRelatorioEducadorFotoService == null)
                    _EducRelatorioEducadorFotoService = new EducRelatorioEducadorFotoRestfulService(Config.Servidor);
                return _EducRelatorioEducadorFotoService;
            }
        }

        public EventosRestfulService EventosRestfulService
        {
            get
            {
                if (_EventoService == null)
                    _EventoService = new EventosRestfulService(Config.Servidor);
                return _EventoService;
            }
        }

        public UsuarioRestfulService UsuarioRestfulService
        {
            get
            {
                // VerificarToken goes through this property, so logging in creates this client.
                if (_UsuarioService == null)
                    _UsuarioService = new UsuarioRestfulService(Config.Servidor);
                return _UsuarioService;
            }
        }

        public LogRestfulService LogRestfulService
        {
            get
            {
                if (_LogRestfulService == null)
                    _LogRestfulService = new LogRestfulService(Config.Servidor);
                return _LogRestfulService;
            }
        }

        public PessoaAlunoResfulService PessoaAlunoResfulService
        {
            get
            {
                // Built like the other clients: once, from the address current at first access.
                if (_PessoaAlunoResfulService == null)
                    _PessoaAlunoResfulService = new PessoaAlunoResfulService(Config.Servidor);
                return _PessoaAlunoResfulService;
            }
        }

        /// <summary>
        /// Dispose replaces the shared Config.Servidor with the base address, which every wrapper
        /// relies on, not just this instance. The cached clients are not disposed here.
        /// </summary>
        public void Dispose()
        {
            // If no address has been set yet, the base address is null and this call throws.
            Config.Servidor = new Url(_UrlBase);
        }
    }
}
