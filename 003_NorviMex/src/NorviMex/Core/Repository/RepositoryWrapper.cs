/*
 * Hands out one repository per table over a single IDatabaseHelper. Each repository is created the
 * first time its property is read, and the same cached instance is returned for the life of the
 * wrapper. The constructor only stores the helper, and Iniciar reads nearly every property in one
 * pass so those repositories exist before later use. All repositories built here except the
 * horticulture option repository receive that same helper.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository.AcompanhamentoRepository;
using Flurl.Http;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class RepositoryWrapper : IRepositoryWrapper
    {
        /// <summary>
        /// Kept only to pass into repository constructors; the wrapper itself never queries through
        /// it.
        /// </summary>
        private readonly IDatabaseHelper _contexto;

        /// <summary>
        /// Backing fields for the lazy properties below. Each stays null until its property is
        /// first read, and from then on holds the one instance that property returns.
        /// </summary>
        private EducAterAcompanhamentoMaisInovacaoRepository _EducAterAcompanhamentoMaisInovacaoRepository;
        private EducAterAcompanhamentoMaisInovacaoProdutoRepository _EducAterAcompanhamentoMaisInovacaoProdutoRepository;
        private DiagnosticoPadraoRepository _DiagnosticoPadraoRepository;
        private DiagnosticoBovinoculturaCorteRepository _DiagnosticoBovinoculturaCorteRepository;
        private DiagnosticoBovinoculturaCorteCategoriaRepository _DiagnosticoBovinoculturaCorteCategoriaRepository;
        private DiagnosticoBovinoculturaCortePastagemRepository _DiagnosticoBovinoculturaCortePastagemRepository;
        private DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository _DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository;
        private DiagnosticoLeiteRepository _DiagnosticoLeiteRepository;
        private DiagnosticoHorticulturaRepository _DiagnosticoHorticulturaRepository;
        /// <summary>
        /// These three types are nested inside DiagnosticoHorticulturaRepository, so they are named
        /// through it.
        /// </summary>
        private DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaOpcaoRepository _DiagnosticoHorticulturaOpcaoRepository;
        private DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaOpcaoRespostaRepository _DiagnosticoHorticulturaOpcaoRespostaRepository;
        private DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaProducaoMediaRepository _DiagnosticoHorticulturaProducaoMediaRepository;
        private DiagnosticoOvinoculturaRepository _DiagnosticoOvinoculturaRepository;
        private DiagnosticoAgroindustriaRepository _DiagnosticoAgroindustriaRepository;
        private DiagnosticoApiculturaRepository _DiagnosticoApiculturaRepository;
        private DiagnosticoGranjaPlusAviculturaRepository _DiagnosticoGranjaPlusAviculturaRepository;
        private DiagnosticoGranjaPlusSuinoculturaRepository _DiagnosticoGranjaPlusSuinoculturaRepository;
        private DiagnosticoMaisFlorestaPlantadaRepository _DiagnosticoMaisFlorestaPlantadaRepository;
        private DiagnosticoPisciculturaRepository _DiagnosticoPisciculturaRepository;
        private EventoPessoaRepository _EventoPessoaRepository;

        private EventoRepository _EventoRepository;
        private EventoFotoRepository _EventoFotoRepository;
        private EventoRegistroRepository _EventoRegistroRepository;

        private PropriedadeRepository _PropriedadeRepository;

        private UsuarioRepository _UsuarioRepository;

        private LogRepository _LogRepository;

        /// <summary>
        /// Creating the wrapper builds no repository and touches no table. The helper is stored as
        /// given, and nothing here checks it.
        /// </summary>
        public RepositoryWrapper(IDatabaseHelper databaseHelper)
        {
            _contexto = databaseHelper;
        }

        /// <summary>
        /// Every property below follows this pattern. On the first read the field is null, so a
        /// repository is built and stored; later reads skip the branch and return the same object.
        /// Any state a repository holds is therefore shared by every caller of this wrapper.
        /// </summary>
        public EducAterAcompanhamentoMaisInovacaoRepository EducAterAcompanhamentoMaisInovacaoRepository
        {
            get
            {
                if (_EducAterAcompanhamentoMaisInovacaoRepository == null)
                {
                    _EducAterAcompanhamentoMaisInovacaoRepository = new EducAterAcompanhamentoMaisInovacaoRepository(_contexto);
                }
                return _EducAterAcompanhamentoMaisInovacaoRepository;
            }
        }

        public EducAterAcompanhamentoMaisInovacaoProdutoRepository EducAterAcompanhamentoMaisInovacaoProdutoRepository
        {
            get
            {
                if (_EducAterAcompanhamentoMaisInovacaoProdutoRepository == null)
                {
                    _EducAterAcompanhamentoMaisInovacaoProdutoRepository = new EducAterAcompanhamentoMaisInovacaoProdutoRepository(_contexto);
                }
                return _EducAterAcompanhamentoMaisInovacaoProdutoRepository;
            }
        }

        public DiagnosticoPadraoRepository DiagnosticoPadraoRepository
        {
            get
            {
                if (_DiagnosticoPadraoRepository == null)
                {
                    _DiagnosticoPadraoRepository = new DiagnosticoPadraoRepository(_contexto);
                }
                return _DiagnosticoPadraoRepository;
            }
        }

        public DiagnosticoBovinoculturaCorteRepository DiagnosticoBovinoculturaCorteRepository
        {
            get
            {
                if (_DiagnosticoBovinoculturaCorteRepository == null)
                {
                    _DiagnosticoBovinoculturaCorteRepository = new DiagnosticoBovinoculturaCorteRepository(_contexto);
                }
                return _DiagnosticoBovinoculturaCorteRepository;
            }
        }

        public DiagnosticoBovinoculturaCorteCategoriaRepository DiagnosticoBovinoculturaCorteCategoriaRepository
        {
            get
            {
                if (_DiagnosticoBovinoculturaCorteCategoriaRepository == null)
                {
                    _DiagnosticoBovinoculturaCorteCategoriaRepository = new DiagnosticoBovinoculturaCorteCategoriaRepository(_contexto);
                }
                return _DiagnosticoBovinoculturaCorteCategoriaRepository;
            }
        }

        public DiagnosticoBovinoculturaCortePastagemRepository DiagnosticoBovinoculturaCortePastagemRepository
        {
            get
            {
                if (_DiagnosticoBovinoculturaCortePastagemRepository == null)
                {
                    _DiagnosticoBovinoculturaCortePastagemRepository = new DiagnosticoBovinoculturaCortePastagemRepository(_contexto);
                }
                return _DiagnosticoBovinoculturaCortePastagemRepository;
            }
        }

        /// <summary>
        /// Exposed under a name spelled Corte, while its type and backing field are spelled Corta.
        /// Callers, Iniciar included, use the property name.
        /// </summary>
        public DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository
        {
            get
            {
                if (_DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository == null)
                {
                    _DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository = new DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository(_contexto);
                }
                return _DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository;
            }
        }        

        public DiagnosticoLeiteRepository DiagnosticoLeiteRepository
        {
            get
            {
                if (_DiagnosticoLeiteRepository == null)
                {
                    _DiagnosticoLeiteRepository = new DiagnosticoLeiteRepository(_contexto);
                }
                return _DiagnosticoLeiteRepository;
            }
        }

        
        /// <summary>
        /// The outer horticulture repository. The three properties after it build types nested in
        /// its class, each cached in its own field, and a C# nested type instance holds no
        /// reference to this one.
        /// </summary>
        public DiagnosticoHorticulturaRepository DiagnosticoHorticulturaRepository
        {
            get
            {
                if (_DiagnosticoHorticulturaRepository == null)
                {
                    _DiagnosticoHorticulturaRepository = new DiagnosticoHorticulturaRepository(_contexto);
                }
                return _DiagnosticoHorticulturaRepository;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one calls a parameterless constructor, so the
        /// repository it returns is not given _contexto. It is also the one property Iniciar never
        /// reads.
        /// </summary>
        public DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaOpcaoRepository DiagnosticoHorticulturaOpcaoRepository
        {
            get
            {
                if (_DiagnosticoHorticulturaOpcaoRepository == null)
                {
                    _DiagnosticoHorticulturaOpcaoRepository = new DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaOpcaoRepository();
                }
                return _DiagnosticoHorticulturaOpcaoRepository;
            }
        }

        public DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaOpcaoRespostaRepository DiagnosticoHorticulturaOpcaoRespostaRepository
        {
            get
            {
                if (_DiagnosticoHorticulturaOpcaoRespostaRepository == null)
                {
                    _DiagnosticoHorticulturaOpcaoRespostaRepository = new DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaOpcaoRespostaRepository(_contexto);
                }
                return _DiagnosticoHorticulturaOpcaoRespostaRepository;
            }
        }

        public DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaProducaoMediaRepository DiagnosticoHorticulturaProducaoMediaRepository
        {
            get
            {
                if (_DiagnosticoHorticulturaProducaoMediaRepository == null)
                {
                    _DiagnosticoHorticulturaProducaoMediaRepository = new DiagnosticoHorticulturaRepository.DiagnosticoHorticulturaProducaoMediaRepository(_contexto);
                }
                return _DiagnosticoHorticulturaProducaoMediaRepository;
            }
        }

        public DiagnosticoOvinoculturaRepository DiagnosticoOvinoculturaRepository
        {
            get
            {
                if (_DiagnosticoOvinoculturaRepository == null)
                {
                    _DiagnosticoOvinoculturaRepository = new DiagnosticoOvinoculturaRepository(_contexto);
                }
                return _DiagnosticoOvinoculturaRepository;
            }
        }

        public DiagnosticoAgroindustriaRepository DiagnosticoAgroindustriaRepository
        {
            get
            {
                if (_DiagnosticoAgroindustriaRepository == null)
                {
                    _DiagnosticoAgroindustriaRepository = new DiagnosticoAgroindustriaRepository(_contexto);
                }
                return _DiagnosticoAgroindustriaRepository;
            }
        }

        public DiagnosticoApiculturaRepository DiagnosticoApiculturaRepository
        {
            get
            {
                if (_DiagnosticoApiculturaRepository == null)
                {
                    _DiagnosticoApiculturaRepository = new DiagnosticoApiculturaRepository(_contexto);
                }
                return _DiagnosticoApiculturaRepository;
            }
        }

        public DiagnosticoGranjaPlusAviculturaRepository DiagnosticoGranjaPlusAviculturaRepository
        {
            get
            {
                if (_DiagnosticoGranjaPlusAviculturaRepository == null)
                {
                    _DiagnosticoGranjaPlusAviculturaRepository = new DiagnosticoGranjaPlusAviculturaRepository(_contexto);
                }
                return _DiagnosticoGranjaPlusAviculturaRepository;
            }
        }

        public DiagnosticoGranjaPlusSuinoculturaRepository DiagnosticoGranjaPlusSuinoculturaRepository
        {
            get
            {
                if (_DiagnosticoGranjaPlusSuinoculturaRepository == null)
                {
                    _DiagnosticoGranjaPlusSuinoculturaRepository = new DiagnosticoGranjaPlusSuinoculturaRepository(_contexto);
                }
                return _DiagnosticoGranjaPlusSuinoculturaRepository;
            }
        }

        public DiagnosticoMaisFlorestaPlantadaRepository DiagnosticoMaisFlorestaPlantadaRepository
        {
            get
            {
                if (_DiagnosticoMaisFlorestaPlantadaRepository == null)
                {
                    _DiagnosticoMaisFlorestaPlantadaRepository = new DiagnosticoMaisFlorestaPlantadaRepository(_contexto);
                }
                return _DiagnosticoMaisFlorestaPlantadaRepository;
            }
        }

        public DiagnosticoPisciculturaRepository DiagnosticoPisciculturaRepository
        {
            get
            {
                if (_DiagnosticoPisciculturaRepository == null)
                {
                    _DiagnosticoPisciculturaRepository = new DiagnosticoPisciculturaRepository(_contexto);
                }
                return _DiagnosticoPisciculturaRepository;
            }
        }

        public EventoPessoaRepository EventoPessoaRepository
        {
            get
            {
                if (_EventoPessoaRepository == null)
                {
                    _EventoPessoaRepository = new EventoPessoaRepository(_contexto);
                }
                return _EventoPessoaRepository;
            }
        }

        /// <summary>
        /// EventoRepository.ObterTodosEventoPoco builds its own photo and check-in repositories
        /// over the same helper, rather than using the instances cached in this wrapper.
        /// </summary>
        public EventoRepository EventoRepository
        {
            get
            {
                if (_EventoRepository == null)
                {
                    _EventoRepository = new EventoRepository(_contexto);
                }
                return _EventoRepository;
            }
        }

        public EventoFotoRepository EventoFotoRepository
        {
            get
            {
                if (_EventoFotoRepository == null)
                {
                    _EventoFotoRepository = new EventoFotoRepository(_contexto);
                }
                return _EventoFotoRepository;
            }
        }

        public EventoRegistroRepository EventoRegistroRepository
        {
            get
            {
                if (_EventoRegistroRepository == null)
                {
                    _EventoRegistroRepository = new EventoRegistroRepository(_contexto);
                }
                return _EventoRegistroRepository;
            }
        }

        public PropriedadeRepository PropriedadeRepository
        {
            get
            {
                if (_PropriedadeRepository == null)
                {
                    _PropriedadeRepository = new PropriedadeRepository(_contexto);
                }
                return _PropriedadeRepository;
            }
        }

        public UsuarioRepository UsuarioRepository
        {
            get
            {
                if (_UsuarioRepository == null)
                {
                    _UsuarioRepository = new UsuarioRepository(_contexto);
                }
                return _UsuarioRepository;
            }
        }

        /// <summary>
        /// One LogRepository serves all logging done through this wrapper, and each of its inserts
        /// stamps the entry with the time of the call.
        /// </summary>
        public LogRepository LogRepository
        {
            get
            {
                if (_LogRepository == null)
                {
                    _LogRepository = new LogRepository(_contexto);
                }
                return _LogRepository;
            }
        }

        /// <summary>
        /// Reads 25 of the 26 properties, so each of those repositories is built and cached in the
        /// order listed. For the repositories whose ObterTodos is shown, the call returns a
        /// sqlite-net TableQuery, and Take(1) only builds another query. The result is discarded
        /// without being enumerated, so those lines fetch no rows.
        /// </summary>
        public void Iniciar()
        {
            // Each line reads a property, which creates that repository if needed, then calls
            // ObterTodos and Take(1) and drops the result.
            this.EducAterAcompanhamentoMaisInovacaoRepository.ObterTodos().Take(1);
            this.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Take(1);
            this.DiagnosticoPadraoRepository.ObterTodos().Take(1);
            this.DiagnosticoBovinoculturaCorteRepository.ObterTodos().Take(1);
            this.DiagnosticoBovinoculturaCorteCategoriaRepository.ObterTodos().Take(1);
            this.DiagnosticoBovinoculturaCortePastagemRepository.ObterTodos().Take(1);
            this.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.ObterTodos().Take(1);
            this.DiagnosticoLeiteRepository.ObterTodos().Take(1);
            this.DiagnosticoHorticulturaRepository.ObterTodos().Take(1);
            // DiagnosticoHorticulturaOpcaoRepository is skipped between these lines, so its field
            // stays null until some other code reads that property.
            this.DiagnosticoHorticulturaOpcaoRespostaRepository.ObterTodos().Take(1);
            this.DiagnosticoHorticulturaProducaoMediaRepository.ObterTodos().Take(1);
            this.DiagnosticoOvinoculturaRepository.ObterTodos().Take(1);
            this.DiagnosticoAgroindustriaRepository.ObterTodos().Take(1);
            this.DiagnosticoApiculturaRepository.ObterTodos().Take(1);
            this.DiagnosticoGranjaPlusAviculturaRepository.ObterTodos().Take(1);
            this.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodos().Take(1);
            this.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodos().Take(1);
            this.DiagnosticoPisciculturaRepository.ObterTodos().Take(1);

            // For the event repository, ObterTodos takes its lock and calls
            // Contexto.Table<Evento>(), returning a query that nothing here runs.
            this.EventoRepository.ObterTodos().Take(1);
            this.EventoFotoRepository.ObterTodos().Take(1);
            this.EventoRegistroRepository.ObterTodos().Take(1);
            this.EventoPessoaRepository.ObterTodos().Take(1);

            this.PropriedadeRepository.ObterTodos().Take(1);
            this.UsuarioRepository.ObterTodos().Take(1);

            // The log repository is prepared last, and nothing in this method writes a log entry.
            this.LogRepository.ObterTodos().Take(1);
        }
    }
}
