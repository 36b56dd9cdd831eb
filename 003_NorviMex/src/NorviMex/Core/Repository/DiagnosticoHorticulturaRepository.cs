/*
 * Stores horticulture diagnostics on the device and keeps their option answers and
 * production-average rows in step with each diagnostic. Iniciar creates a new diagnostic and
 * pre-fills one answer row for every option in the in-code catalog. Importar overwrites a local
 * diagnostic with a copy from the API and replaces its child rows. The catalog is built in memory
 * by DiagnosticoHorticulturaOpcaoRepository. The two nested repositories store answers and
 * production averages, and they share the database helper passed to the outer repository.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoHorticulturaRepository : GenericRepository<educturmadiagnosticohorticultura>
    {
        /// <summary>
        /// Kept so that Iniciar and Importar can build the nested answer and production
        /// repositories on the same database helper that was given to the base class.
        /// </summary>
        private readonly IDatabaseHelper _db;

        public DiagnosticoHorticulturaRepository(IDatabaseHelper db) : base(db)
        {
            _db = db;
        }

        /// <summary>
        /// Returns a SQLite-net TableQuery, which runs only when it is enumerated. The Where
        /// clauses that the methods below add become part of the same SQL query.
        /// </summary>
        public override SQLite.TableQuery<educturmadiagnosticohorticultura> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticohorticultura>();
            }
        }

        /// <summary>
        /// A record is pending only when the user, editing, finalized and not-synced conditions all
        /// hold. For example, a diagnostic that is being edited and is finalized but has
        /// issincronizado false is returned; once issincronizado is true it drops out of this list.
        /// </summary>
        public SQLite.TableQuery<educturmadiagnosticohorticultura> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando && c.isfinalizado && !c.issincronizado);
        }

        /// <summary>
        /// Unlike the pending query, this one ignores iseditando, so any finalized and synced
        /// record of the user matches.
        /// </summary>
        public SQLite.TableQuery<educturmadiagnosticohorticultura> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado && c.issincronizado);
        }

        /// <summary>
        /// Inserts the header row first and then one blank answer per catalog option. With the 47
        /// entries listed below, each new diagnostic gets 47 answer rows.
        /// </summary>
        public educturmadiagnosticohorticultura Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnostico = new educturmadiagnosticohorticultura()
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };

            // The answers are built after this call and read diagnostico.diagnosticohorticulturaid
            // from the stored object, so this insert must come first.
            Incluir(diagnostico);

            // Copies the option's question code, label and option id onto each answer, so later
            // screens can read an answer without going back to the catalog.
            var respostas = new DiagnosticoHorticulturaOpcaoRepository()
                .ObterTodos()
                .Select(c => new educturmadiagnosticohorticulturaopcaoresposta()
                {
                    diagnosticohorticulturaid = diagnostico.diagnosticohorticulturaid,
                    descricaoopcao = c.descricaopergunta,
                    codigopergunta = c.codigopergunta,
                    educturmadiagnosticohorticulturaopcaoid = c.educturmadiagnosticohorticulturaopcaoid
                })
                .ToList();

            new DiagnosticoHorticulturaOpcaoRespostaRepository(_db).Incluir(respostas);

            return diagnostico;
        }

        /// <summary>
        /// Forces the given local id and user onto the API object and validates it before anything
        /// is written. It then updates the header and replaces every existing answer and
        /// production-average row for that id with the rows carried by the API object.
        /// </summary>
        public void Importar(educturmadiagnosticohorticultura diagnosticoApi, int diagnosticohorticulturaid, int usuarioId)
        {
            diagnosticoApi.diagnosticohorticulturaid = diagnosticohorticulturaid;
            diagnosticoApi.usuarioid = usuarioId;

            // Validation runs before Alterar and before any child row is deleted.
            new DiagnosticoHorticulturaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);

            var respostaRepository = new DiagnosticoHorticulturaOpcaoRespostaRepository(_db);
            var producaoMediaRepository = new DiagnosticoHorticulturaProducaoMediaRepository(_db);
            var opcoes = new DiagnosticoHorticulturaOpcaoRepository().ObterTodos();

            // Existing answers for this diagnostic are deleted one by one by their own id before
            // the incoming ones are inserted, so a repeated import does not stack duplicate
            // answers.
            foreach (var resposta in respostaRepository.ObterTodos().Where(c => c.diagnosticohorticulturaid == diagnosticohorticulturaid))
            {
                respostaRepository.Excluir(resposta.diagnosticohorticulturaopcaorespostaid);
            }

            // Production-average rows are cleared in the same way before the incoming ones are
            // inserted.
            foreach (var resposta in producaoMediaRepository.ObterTodos().Where(c => c.diagnosticohorticulturaid == diagnosticohorticulturaid))
            {
                producaoMediaRepository.Excluir(resposta.diagnosticohorticulturaproducaomediaid);
            }

            // Each incoming answer takes its question code and label from the local catalog, not
            // from the API. Only the option id from the API is used to find the entry.
            foreach (var item in diagnosticoApi.educturmadiagnosticohorticulturaopcaoresposta)
            {
                // Single throws if the option id matches no catalog entry, and also if it matches
                // more than one. Deletion has already run by this point, so a throw here leaves
                // only the answers inserted before it.
                var opcao = opcoes.Where(c => c.educturmadiagnosticohorticulturaopcaoid == item.educturmadiagnosticohorticulturaopcaoid).Single();
                item.diagnosticohorticulturaid = diagnosticohorticulturaid;
                item.codigopergunta = opcao.codigopergunta;
                item.descricaoopcao = opcao.descricaopergunta;
                respostaRepository.Incluir(item);
            }

            // Production-average rows are only re-linked to the local diagnostic id; no other
            // field is changed.
            foreach (var item in diagnosticoApi.educturmadiagnosticohorticulturaproducaomedia)
            {
                item.diagnosticohorticulturaid = diagnosticohorticulturaid;
                producaoMediaRepository.Incluir(item);
            }
        }

        /// <summary>
        /// Has no database access and takes no helper. The option catalog lives in code.
        /// </summary>
        public class DiagnosticoHorticulturaOpcaoRepository
        {
            public List<educturmadiagnosticohorticulturaopcao> ObterTodos()
            {
                // Builds a new list on every call. The second argument groups the entries: "epi"
                // covers 1–10, "formacaoprofissional" covers 11–40 and "ondevende" covers 41–47.
                return new List<educturmadiagnosticohorticulturaopcao>()
                {
                    new educturmadiagnosticohorticulturaopcao(1, "epi", "Touca Árabe"),
                    new educturmadiagnosticohorticulturaopcao(2, "epi", "Viseira Facial"),
                    new educturmadiagnosticohorticulturaopcao(3, "epi", "Respirador"),
                    new educturmadiagnosticohorticulturaopcao(4, "epi", "Jaleco"),
                    new educturmadiagnosticohorticulturaopcao(5, "epi", "Luva"),
                    new educturmadiagnosticohorticulturaopcao(6, "epi", "Calça"),
                    new educturmadiagnosticohorticulturaopcao(7, "epi", "Avental"),
                    new educturmadiagnosticohorticulturaopcao(8, "epi", "Bota"),
                    new educturmadiagnosticohorticulturaopcao(9, "epi", "Perneiras"),
                    new educturmadiagnosticohorticulturaopcao(10, "epi", "Óculos Protetor"),
                    new educturmadiagnosticohorticulturaopcao(11, "formacaoprofissional", "Negócio Certo Rural - NCR"),
                    new educturmadiagnosticohorticulturaopcao(12, "formacaoprofissional", "Administração da Empresa Rural"),
                    new educturmadiagnosticohorticulturaopcao(13, "formacaoprofissional", "Educação ambiental no campo"),
                    new educturmadiagnosticohorticulturaopcao(14, "formacaoprofissional", "Relações Interpessoais"),
                    new educturmadiagnosticohorticulturaopcao(15, "formacaoprofissional", "Noções de primeiros socorros"),
                    new educturmadiagnosticohorticulturaopcao(16, "formacaoprofissional", "Inclusão Digital"),
                    new educturmadiagnosticohorticulturaopcao(17, "formacaoprofissional", "Associativismo – módulo básico"),
                    new educturmadiagnosticohorticulturaopcao(18, "formacaoprofissional", "Família e qualidade de vida e controle de"),
                    new educturmadiagnosticohorticulturaopcao(19, "formacaoprofissional", "orçamento familiar"),
                    new educturmadiagnosticohorticulturaopcao(20, "formacaoprofissional", "Gestão de Resíduos em propriedades rurais"),
                    new educturmadiagnosticohorticulturaopcao(21, "formacaoprofissional", "Fabricação de produtos de Limpeza"),
                    new educturmadiagnosticohorticulturaopcao(22, "formacaoprofissional", "Programa Com licença vou à luta (mulheres)"),
                    new educturmadiagnosticohorticulturaopcao(23, "formacaoprofissional", "Programa Saúde do Homem"),
                    new educturmadiagnosticohorticulturaopcao(24, "formacaoprofissional", "Atualização em NR 31.8 para Trabalhadores com"),
                    new educturmadiagnosticohorticulturaopcao(25, "formacaoprofissional", "Agrotóxicos"),
                    new educturmadiagnosticohorticulturaopcao(26, "formacaoprofissional", "Implantação e manejo básico de horta"),
                    new educturmadiagnosticohorticulturaopcao(27, "formacaoprofissional", "Cultivo de Hortaliças Folhosas (alface, rúcula e"),
                    new educturmadiagnosticohorticulturaopcao(28, "formacaoprofissional", "cheiro verde)"),
                    new educturmadiagnosticohorticulturaopcao(29, "formacaoprofissional", "Cultivo de Mandioca"),
                    new educturmadiagnosticohorticulturaopcao(30, "formacaoprofissional", "Cultivo Protegido de Hortaliças"),
                    new educturmadiagnosticohorticulturaopcao(31, "formacaoprofissional", "Implantação e Manejo de Horta Produção de"),
                    new educturmadiagnosticohorticulturaopcao(32, "formacaoprofissional", "Frutos (tomate, pepino, berinjela)"),
                    new educturmadiagnosticohorticulturaopcao(33, "formacaoprofissional", "Implantação e Manejo de Horta: Raízes,"),
                    new educturmadiagnosticohorticulturaopcao(34, "formacaoprofissional", "Tubérculos e Rizomas"),
                    new educturmadiagnosticohorticulturaopcao(35, "formacaoprofissional", "Plantio e Manejo de Pomar - Cultivo de Abacaxi"),
                    new educturmadiagnosticohorticulturaopcao(36, "formacaoprofissional", "Plantio e Manejo de Pomar - Cultivo de Banana"),
                    new educturmadiagnosticohorticulturaopcao(37, "formacaoprofissional", "Plantio e Manejo de Pomar - Cultivo de Citros"),
                    new educturmadiagnosticohorticulturaopcao(38, "formacaoprofissional", "Plantio e Manejo de Pomar - Cultivo de Mamoeiro"),
                    new educturmadiagnosticohorticulturaopcao(39, "formacaoprofissional", "Plantio e Manejo de Pomar - Cultivo de Maracujá"),
                    new educturmadiagnosticohorticulturaopcao(40, "formacaoprofissional", "Produção de Adubos Orgânicos"),
                    new educturmadiagnosticohorticulturaopcao(41, "ondevende", "Não vende"),
                    new educturmadiagnosticohorticulturaopcao(42, "ondevende", "Ceasa"),
                    new educturmadiagnosticohorticulturaopcao(43, "ondevende", "Na ruaMercados"),
                    new educturmadiagnosticohorticulturaopcao(44, "ondevende", "Feiras livres"),
                    new educturmadiagnosticohorticulturaopcao(45, "ondevende", "Restaurante"),
                    new educturmadiagnosticohorticulturaopcao(46, "ondevende", "Chamadas públicas (PAA, PNAE, etc)"),
                    new educturmadiagnosticohorticulturaopcao(47, "ondevende", "Outros")
                };
            }
        }

        /// <summary>
        /// Stores the per-option answers of a horticulture diagnostic, linked by
        /// diagnosticohorticulturaid.
        /// </summary>
        public class DiagnosticoHorticulturaOpcaoRespostaRepository : GenericRepository<educturmadiagnosticohorticulturaopcaoresposta>
        {
            public DiagnosticoHorticulturaOpcaoRespostaRepository(IDatabaseHelper db) : base(db)
            {
            }

            public override SQLite.TableQuery<educturmadiagnosticohorticulturaopcaoresposta> ObterTodos()
            {
                lock (locker)
                {
                    return Contexto.Table<educturmadiagnosticohorticulturaopcaoresposta>();
                }
            }
        }

        /// <summary>
        /// Stores the production-average rows of a horticulture diagnostic, linked by
        /// diagnosticohorticulturaid.
        /// </summary>
        public class DiagnosticoHorticulturaProducaoMediaRepository : GenericRepository<educturmadiagnosticohorticulturaproducaomedia>
        {
            public DiagnosticoHorticulturaProducaoMediaRepository(IDatabaseHelper db) : base(db)
            {
            }

            public override SQLite.TableQuery<educturmadiagnosticohorticulturaproducaomedia> ObterTodos()
            {
                lock (locker)
                {
                    return Contexto.Table<educturmadiagnosticohorticulturaproducaomedia>();
                }
            }
        }
    }
}
