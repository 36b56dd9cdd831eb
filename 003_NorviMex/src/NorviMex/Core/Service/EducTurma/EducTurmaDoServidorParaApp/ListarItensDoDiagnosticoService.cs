/*
 * Builds the menu of sections for one property's diagnostic in a chosen program, and marks each
 * section with its fill-in status and colour. ListarItens maps the program name to one of eleven
 * per-program builders. Each builder finds the latest diagnostic record for the property or starts
 * a new one, stores it in that program's property, and records its key in iddodiagnostico. It then
 * turns the record's situacao fields into DiagnosticoAreaPoco entries through MontarCor. The one
 * non-diagnostic name hands off to the monthly follow-up service instead.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDoServidorParaApp
{
    /// <summary>
    /// One instance is bound to a single user and a single property link. Its public Diagnostico
    /// properties and iddodiagnostico are filled as side effects of the listing methods. A caller
    /// should therefore read them only after calling ListarItens or one of the ListaItensDoDiag
    /// methods on the same instance.
    /// </summary>
    public class ListarItensDoDiagnosticoService
    {
        /// <summary>
        /// Gives access to each program's diagnostic repository and to the follow-up repository
        /// used by the acompanhamento branch of ListarItens.
        /// </summary>
        private readonly RepositoryWrapper repositoryWrapper;
        /// <summary>
        /// Used only when a new diagnostic record has to be created. It is written into the new
        /// record as its usuarioid, either directly for the standard form or through the
        /// repository's Iniciar for every other program.
        /// </summary>
        private readonly int UsuarioId;
        /// <summary>
        /// Key of the person-property enrolment that every lookup filters on. It is also written
        /// into newly created records and passed to the follow-up service, so all results of this
        /// instance refer to the same property.
        /// </summary>
        private readonly int educturmapessoapropriedadeid;

        /// <summary>
        /// Each of these holds the record loaded or created by the matching ListaItensDoDiag method
        /// and stays null until that method runs. Pages can reuse the exact object whose situacao
        /// fields produced the menu, without querying it again.
        /// </summary>
        public educturmadiagnostico DiagnosticoPadrao { get; private set; }
        public educturmadiagnosticoagroindustria DiagnosticoAgroindustria { get; private set; }
        public educturmadiagnosticoapicultura DiagnosticoApicultura { get; private set; }
        public educturmadiagnosticomaisflorestaplantada DiagnosticoFlorestaPlantada { get; private set; }
        public educturmadiagnosticogranjaplussuinocultura DiagnosticoSuinocultura { get; private set; }
        public educturmadiagnosticogranjaplusavicultura DiagnosticoAvicultura { get; private set; }
        public educturmadiagnosticobovinoculturacorte DiagnosticoBovinoculturaCorte { get; private set; }
        public educturmadiagnosticohorticultura DiagnosticoHorticultura { get; private set; }
        public educturmadiagnosticoleite DiagnosticoLeite { get; private set; }
        public educturmadiagnosticoovinocultura DiagnosticoOvinocultura { get; private set; }
        public educturmadiagnosticopiscicultura DiagnosticoPiscicultura { get; private set; }

        /// <summary>
        /// Primary key of whichever diagnostic was loaded most recently on this instance. It is
        /// overwritten by every program builder, and left untouched when ListarItens takes the
        /// follow-up branch or matches no program.
        /// </summary>
        public int iddodiagnostico { get; private set; }
        public List<DiagnosticoAreaPoco> Areas { get; private set; }

        /// <summary>
        /// Only stores its arguments. No repository is touched until a listing method is called, so
        /// construction has no database side effects.
        /// </summary>
        public ListarItensDoDiagnosticoService(RepositoryWrapper repositoryWrapper, int UsuarioId, int educturmapessoapropriedadeid)
        {
            this.repositoryWrapper = repositoryWrapper;
            this.UsuarioId = UsuarioId;
            this.educturmapessoapropriedadeid = educturmapessoapropriedadeid;
        }

        /// <summary>
        /// Turns a section's fill-in status into the colour shown next to it in the menu. Every
        /// builder passes the same situacao field to this method and to Situacao, so the colour and
        /// the stored status always agree.
        /// </summary>
        public Color MontarCor(SituacaoPreenchimentoDiagnosticoEnum situacao)
        {
            switch (situacao)
            {
                // A partly filled section shows yellow and a fully filled one green.
                case SituacaoPreenchimentoDiagnosticoEnum.Parcial:
                    return Color.Yellow;
                case SituacaoPreenchimentoDiagnosticoEnum.Completo:
                    return Color.Green;
                // Pendente falls through to default, so Pendente and any value the switch does not
                // name both show gray.
                case SituacaoPreenchimentoDiagnosticoEnum.Pendente:
                default:
                    return Color.Gray;
            }
        }

        /// <summary>
        /// Chooses the section list from the program label. The checks run in the written order and
        /// the first match wins; a label that matches none returns an empty list. Matching is
        /// case-sensitive, and StartsWith with a string argument compares using the current
        /// culture. Each branch except the follow-up one loads or creates a diagnostic record as a
        /// side effect. A null label throws at the first StartsWith.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListarItens(string programaSelected)
        {
            // Both this literal and the standard-form one below carry accented capitals. A label
            // must use the same characters to match; for example, "AGROINDUSTRIA" without the
            // accent falls through every check and yields an empty list.
            if(programaSelected.StartsWith("AGROINDÚSTRIA"))
            {
                return ListaItensDoDiagAgroindustria();
            }

            // Only labels that begin with these words match. Anything before the word, such as a
            // prefix, stops the match, because StartsWith is anchored at the start.
            if (programaSelected.StartsWith("APICULTURA"))
            {
                return ListaItensDoDiagApicultura();
            }


            if (programaSelected.StartsWith("FLORESTA"))
            {
                return ListaItensDoDiagFloresta();
            }

            
            // This test and the next use Contains, so the word can appear anywhere in the label.
            // The order matters: a label such as "GRANJA PLUS SUINOCULTURA" also contains "GRANJA
            // PLUS", but it reaches this test first and so gets the swine list, not the poultry
            // list.
            if (programaSelected.Contains("SUINOCULTURA"))
            {
                return ListaItensDoDiagSuinocultura();
            }


            // Any label that still contains "GRANJA PLUS" after the swine test, or contains
            // "AVICULTURA" anywhere, gets the poultry sections.
            if (programaSelected.Contains("AVICULTURA") || programaSelected.Contains("GRANJA PLUS"))
            {
                return ListaItensDoDiagAvicultura();
            }


            // The label "ACOMPANHAMENTO BOVINOCULTURA DE CORTE" does not begin with these words,
            // so it passes this test and reaches the exact comparison further down rather than
            // opening the beef-cattle diagnostic.
            if (programaSelected.StartsWith("BOVINOCULTURA DE CORTE"))
            {
                return ListaItensDoDiagBovCorte();
            }


            if (programaSelected.StartsWith("BOVINOCULTURA DE LEITE"))
            {
                return ListaItensDoDiagLeite();
            }

            if (programaSelected.StartsWith("HORTICULTURA"))
            {
                return ListaItensDoDiagHorticultura();
            }

            // This is a StartsWith test, which matters here. "BOVINOCULTURA DE LEITE" contains the
            // letters "OVINOCULTURA" one character in, but it does not begin with them. A Contains
            // test at this point would still be safe only because the dairy check above runs
            // first.
            if (programaSelected.StartsWith("OVINOCULTURA"))
            {
                return ListaItensDoDiagOvinocultura();
            }

            if (programaSelected.StartsWith("PISCICULTURA"))
            {
                return ListaItensDoDiagPiscicultura();
            }

            // The standard form is checked last among the diagnostics, so any label that began
            // with one of the program names above would never reach it.
            if (programaSelected.StartsWith("DIAGNÓSTICO PADRÃO"))
            {
                return ListaItensDoDiagPadrao();
            }

            // Exact equality, unlike the prefix and substring tests above. Extra spaces or
            // different casing skip this branch and fall through to the empty list.
            if (programaSelected == "ACOMPANHAMENTO BOVINOCULTURA DE CORTE")
            {
                // This branch does not touch any diagnostic repository. It sets neither a
                // Diagnostico property nor iddodiagnostico. The entries it returns come from the
                // follow-up service's list of months for the same property.
                var repository = repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository;
                var service = new Acompanhamento.ListarItensMenuAcompanhamento.ListarItensMenuAcompanhamentoBovinoculturaCorteService(repository, educturmapessoapropriedadeid);
                return service.ListarMeses();
            }

            // An unrecognised label gives an empty, non-null list, so callers can bind the result
            // without a null check.
            return new List<DiagnosticoAreaPoco>();
        }

        /// <summary>
        /// Builds the six sections of the standard form. Unlike the other programs, it creates a
        /// new record itself instead of calling a repository Iniciar. The record's numbered
        /// situacao fields are read in form order, including situacao_0305 for the sub-item 3.5
        /// placed between sections 3 and 4.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagPadrao()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoPadrao = repositoryWrapper.DiagnosticoPadraoRepository.ObterTodos()
                .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                .LastOrDefault();

            // LastOrDefault returns null both when the repository holds no records and when none
            // belongs to this property. In either case a fresh record is started, so the menu
            // always has a record to read.
            if (DiagnosticoPadrao == null)
            {
                // The new record is dated one day before today and takes the property key and user
                // from the constructor. Its situacao fields keep whatever defaults the entity type
                // gives them.
                DiagnosticoPadrao = new educturmadiagnostico()
                {
                    datadiagnostico = DateTime.Today.AddDays(-1),
                    educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                    usuarioid = UsuarioId
                };

                // The record is handed to Incluir before its key is read below. The key stored in
                // iddodiagnostico is the one the record holds after Incluir returns.
                repositoryWrapper.DiagnosticoPadraoRepository.Incluir(DiagnosticoPadrao);
            }
            else
            {
                // An existing record is always written back when the menu is built. Its sync flag
                // is cleared and its audit time is set to now, so just opening this list marks the
                // record for the next synchronisation.
                DiagnosticoPadrao.issincronizado = false;
                DiagnosticoPadrao.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoPadraoRepository.Alterar(DiagnosticoPadrao);
            }


            // Read only after Incluir or Alterar has run, whichever branch was taken.
            iddodiagnostico = DiagnosticoPadrao.diagnosticopadraoid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Each entry pairs a display title with the name of the page to open. The Page
                    // strings are plain text, so renaming a page type does not update them and the
                    // compiler will not flag the mismatch.
                    titulo = "1. Formulário Padrão",
                    Page = "Diagnostico0301FormularioPadraoPage",
                    Cor = MontarCor(DiagnosticoPadrao.situacao_01),
                    Situacao = DiagnosticoPadrao.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Estrutura Familiar",
                    Page = "Diagnostico0302EstruturaFamiliarPage",
                    Cor = MontarCor(DiagnosticoPadrao.situacao_02),
                    Situacao = DiagnosticoPadrao.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                     titulo = "3. Caracterização da propriedade e infraestrutura",
                    Page = "Diagnostico0303CaracterizacaoPage",
                    Cor = MontarCor(DiagnosticoPadrao.situacao_03),
                    Situacao = DiagnosticoPadrao.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                     titulo = "3.5. Atividades Propriedade",
                    Page = "Diagnostico030305AtividadePage",
                    Cor = MontarCor(DiagnosticoPadrao.situacao_0305),
                    Situacao = DiagnosticoPadrao.situacao_0305
                },
                new DiagnosticoAreaPoco
                {
                     titulo = "4. Economia / Social",
                    Page = "Diagnostico0304EconomiaSocialPage",
                    Cor = MontarCor(DiagnosticoPadrao.situacao_04),
                    Situacao = DiagnosticoPadrao.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Ambiental",
                    Page = "Diagnostico0305AmbientalPage",
                    Cor = MontarCor(DiagnosticoPadrao.situacao_05),
                    Situacao = DiagnosticoPadrao.situacao_05
                }
            };         

        }


        /// <summary>
        /// Same load-or-start pattern as the other programs, producing seven agro-industry sections
        /// that read situacao_01 through situacao_07 in order.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagAgroindustria()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoAgroindustria = repositoryWrapper.DiagnosticoAgroindustriaRepository.ObterTodos()
                .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                .LastOrDefault();

            if (DiagnosticoAgroindustria == null)
            {
                // When no record exists for the property, the repository's Iniciar supplies one
                // from the property key and user id. Its result becomes the record that every
                // situacao read below comes from.
                DiagnosticoAgroindustria = repositoryWrapper.DiagnosticoAgroindustriaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                // As with the other programs, an existing record has its sync flag cleared and its
                // audit time refreshed, then it is saved through Alterar before the menu is built.
                DiagnosticoAgroindustria.issincronizado = false;
                DiagnosticoAgroindustria.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoAgroindustriaRepository.Alterar(DiagnosticoAgroindustria);
            }

            // Recorded after the load-or-start step, so it reflects whichever record the sections
            // below describe.
            iddodiagnostico = DiagnosticoAgroindustria.diagnosticoagroindustriaid;



            // Each section's colour and status both come from the same situacao field. The
            // trailing ToList makes a second copy of an already built list, and the caller
            // receives that copy.
            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    titulo = "1. PERFIL DO PROPRIETÁRIO E DE SUA FAMÍLIA",
                    Page = "DiagAgroIndustria01PerfilPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_01),
                    Situacao = DiagnosticoAgroindustria.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. AGROINDÚSTRIA",
                    Page = "DiagAgroIndustria02AgroPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_02),
                    Situacao = DiagnosticoAgroindustria.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. ADMINISTRAÇÃO DA AGROINDÚSTIA",
                    Page = "DiagAgroIndustria03AdministracaoPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_03),
                    Situacao = DiagnosticoAgroindustria.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. COMERCIALIZAÇÃO",
                    Page = "DiagAgroIndustria04ComercializacaoPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_04),
                    Situacao = DiagnosticoAgroindustria.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. CRÉDITO RURAL",
                    Page= "DiagAgroIndustria05CreditoRuralPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_05),
                    Situacao = DiagnosticoAgroindustria.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. INFORMAÇÕES SOBRE PRODUÇÃO",
                    Page = "DiagAgroIndustria06AInformacaoProducaoPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_06),
                    Situacao = DiagnosticoAgroindustria.situacao_06
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7. OBSERVAÇÕES FINAIS DO ENTREVISTADOR",
                    Page = "DiagAgroIndustria07ObservacaoPage",
                    Cor = MontarCor(DiagnosticoAgroindustria.situacao_07),
                    Situacao = DiagnosticoAgroindustria.situacao_07
                },
            }.ToList();

         
        }


        /// <summary>
        /// Five beekeeping sections, read from situacao_01 to situacao_05. The record is found the
        /// same way as in the other programs: the last matching one in the order ObterTodos yields
        /// them, or a new one from Iniciar when none matches.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagApicultura()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoApicultura = repositoryWrapper.DiagnosticoApiculturaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            if (DiagnosticoApicultura == null)
            {
                DiagnosticoApicultura = repositoryWrapper.DiagnosticoApiculturaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                // For this program the existing record only has its sync flag cleared before
                // Alterar; its audit time is not changed here.
                DiagnosticoApicultura.issincronizado = false;
                repositoryWrapper.DiagnosticoApiculturaRepository.Alterar(DiagnosticoApicultura);
            }

            // The key comes from the beekeeping entity's own id field. Each program's entity names
            // its key differently, so this line is specific to the type.
            iddodiagnostico = DiagnosticoApicultura.diagnosticoapiculturaid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // The Page values in this list do not all follow one naming pattern; for
                    // example, the location entry has no "Page" suffix. Each string has to match
                    // its page name exactly as written here.
                    titulo = "1. Diagnóstico",
                    Page = "DiagApicultura01Page",
                    Cor = MontarCor(DiagnosticoApicultura.situacao_01),
                    Situacao = DiagnosticoApicultura.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Localização",
                    Page = "DiagApicultura02Localizacao",
                     Cor = MontarCor(DiagnosticoApicultura.situacao_02),
                    Situacao = DiagnosticoApicultura.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Comercialização",
                    Page = "DiagApicultura03ComercializacaoPage",
                    Cor = MontarCor(DiagnosticoApicultura.situacao_03),
                    Situacao = DiagnosticoApicultura.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Manejo",
                    Page="DiagApicultura04ManejoPage",
                    Cor = MontarCor(DiagnosticoApicultura.situacao_04),
                    Situacao = DiagnosticoApicultura.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Outros",
                    Page="DiagApicultura05OutrosPage",
                    Cor = MontarCor(DiagnosticoApicultura.situacao_05),
                    Situacao = DiagnosticoApicultura.situacao_05
                }
            }.ToList();

            
        }

        /// <summary>
        /// Planted-forest diagnostic with three entries. The second and third entries read
        /// situacao_02 and situacao_03, so each field drives a different entry even though both
        /// titles begin with "2.".
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagFloresta()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoFlorestaPlantada = repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            // No matching record leads to Iniciar; otherwise the existing record is marked
            // unsynchronised, its audit time is set to now, and it is saved.
            if (DiagnosticoFlorestaPlantada == null)
            {
                DiagnosticoFlorestaPlantada = repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                DiagnosticoFlorestaPlantada.issincronizado = false;
                DiagnosticoFlorestaPlantada.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.Alterar(DiagnosticoFlorestaPlantada);
            }

            // The key field on this entity carries the same prefix as its repository and type
            // name.
            iddodiagnostico = DiagnosticoFlorestaPlantada.diagnosticomaisflorestaplantadaid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Entry one reads situacao_01 and opens the preliminary-information page.
                    titulo = "1. Informações Preliminares",
                    Page="DiagFlorestaPlantada01Page",
                    Cor = MontarCor(DiagnosticoFlorestaPlantada.situacao_01),
                    Situacao = DiagnosticoFlorestaPlantada.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Informações Sobre Produção (Área Plantada)",
                    Page="DiagFlorestaPlantada02InformacoesPage",
                    Cor = MontarCor(DiagnosticoFlorestaPlantada.situacao_02),
                    Situacao = DiagnosticoFlorestaPlantada.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Informações Sobre Produção (Outros)",
                    Page="DiagFlorestaPlantada02Page",
                    Cor = MontarCor(DiagnosticoFlorestaPlantada.situacao_03),
                    Situacao = DiagnosticoFlorestaPlantada.situacao_03
                }
            }.ToList();

        }

        /// <summary>
        /// Seven swine-production sections. ListarItens reaches this for any label containing
        /// "SUINOCULTURA", including labels that also mention "GRANJA PLUS".
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagSuinocultura()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoSuinocultura = repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            if (DiagnosticoSuinocultura == null)
            {
                DiagnosticoSuinocultura = repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                // An existing swine record has its sync flag cleared and its audit time refreshed
                // before Alterar, the same as most other programs.
                DiagnosticoSuinocultura.issincronizado = false;
                DiagnosticoSuinocultura.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.Alterar(DiagnosticoSuinocultura);
            }

            // The swine entity's key field is used here. The poultry builder below reads a
            // different field on a different type.
            iddodiagnostico = DiagnosticoSuinocultura.diagnosticogranjaplussuinoculturaid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // The seventh entry covers two numbered topics in one page ("7-8"), so the
                    // list has seven entries and stops at situacao_07.
                    titulo = "1. Informações sobre produção",
                    Page="DiagSuinocultura01Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_01),
                    Situacao = DiagnosticoSuinocultura.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Conhecimento sobre a cadeia",
                    Page="DiagSuinocultura02Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_02),
                    Situacao = DiagnosticoSuinocultura.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Relação de trabalho",
                    Page="DiagSuinocultura03Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_03),
                    Situacao = DiagnosticoSuinocultura.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Biosseguridade",
                    Page="DiagSuinocultura04Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_04),
                    Situacao = DiagnosticoSuinocultura.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Meio ambiente e tratamento de resíduos",
                    Page="DiagSuinocultura05Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_05),
                    Situacao = DiagnosticoSuinocultura.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Gestão financeira",
                    Page="DiagSuinocultura06Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_06),
                    Situacao = DiagnosticoSuinocultura.situacao_06
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7-8. Sonho do produtor e observações",
                    Page="DiagSuinocultura07Page",
                    Cor = MontarCor(DiagnosticoSuinocultura.situacao_07),
                    Situacao = DiagnosticoSuinocultura.situacao_07
                }
            }.ToList();

        }

        /// <summary>
        /// Seven poultry sections with the same layout as the swine list but a separate entity,
        /// repository and page set. It is reached for labels containing "AVICULTURA" or "GRANJA
        /// PLUS" that did not match the swine test first.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagAvicultura()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoAvicultura = repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            if (DiagnosticoAvicultura == null)
            {
                DiagnosticoAvicultura = repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                DiagnosticoAvicultura.issincronizado = false;
                DiagnosticoAvicultura.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.Alterar(DiagnosticoAvicultura);
            }

            // The key is read from the poultry entity's own id property, named as it appears on
            // that type.
            iddodiagnostico = DiagnosticoAvicultura.diagnosticogranjaplusaviculuraid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Titles and order mirror the swine menu. Only the Page names and the record
                    // they read from differ.
                    titulo = "1. Informações sobre produção",
                    Page="DiagAvicultura01Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_01),
                    Situacao = DiagnosticoAvicultura.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Conhecimento sobre a cadeia produtiva",
                    Page="DiagAvicultura02Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_02),
                    Situacao = DiagnosticoAvicultura.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Relação de trabalho",
                    Page="DiagAvicultura03Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_03),
                    Situacao = DiagnosticoAvicultura.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Biosseguridade",
                    Page="DiagAvicultura04Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_04),
                    Situacao = DiagnosticoAvicultura.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Meio ambiente e tratamento de resíduos",
                    Page="DiagAvicultura05Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_05),
                    Situacao = DiagnosticoAvicultura.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Gestão financeira",
                    Page="DiagAvicultura06Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_06),
                    Situacao = DiagnosticoAvicultura.situacao_06
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7-8. Sonho e observações finais",
                    Page="DiagAvicultura07Page",
                    Cor = MontarCor(DiagnosticoAvicultura.situacao_07),
                    Situacao = DiagnosticoAvicultura.situacao_07
                }
            }.ToList();

        }


        /// <summary>
        /// Thirteen beef-cattle sections numbered 1 to 13 in the menu. They read the record's
        /// situacao fields 08 through 21, skipping 09. Menu position and field number therefore
        /// differ; for example, section 1 reads situacao_08, section 2 reads situacao_10, and
        /// section 13 reads situacao_21.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagBovCorte()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoBovinoculturaCorte = repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            // No matching record leads to Iniciar; otherwise the record is marked unsynchronised,
            // its audit time is refreshed, and it is saved.
            if (DiagnosticoBovinoculturaCorte == null)
            {
                DiagnosticoBovinoculturaCorte = repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                DiagnosticoBovinoculturaCorte.issincronizado = false;
                DiagnosticoBovinoculturaCorte.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.Alterar(DiagnosticoBovinoculturaCorte);
            }

            // The key property on this entity is named without the full program prefix used by the
            // others.
            iddodiagnostico = DiagnosticoBovinoculturaCorte.diagnosticocorteid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Each Page name carries the same 03xx code as the situacao field beside it.
                    // For example, DiagBoviCorte0308AtividadesPage sits next to situacao_08, so
                    // adding a section means keeping the page, the field and the title number in
                    // step.
                    titulo = "1. Atividades",
                    Page="DiagBoviCorte0308AtividadesPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_08),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_08
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Práticas Agrícolas",
                    Page="DiagBoviCorte0310PraticasPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_10),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_10
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Alimentação Volumosa no Período de Seca",
                    Page="DiagBoviCorte0311AlimentacaoVolumosaPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_11),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_11
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Manejo Nutricional",
                    Page="DiagBoviCorte0312ManejoNutricionalPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_12),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_12
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Cuidados Sanitários",
                    Page="DiagBoviCorte0313CuidadosPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_13),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_13
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Manejo Reprodutivo",
                    Page="DiagBoviCorte0314ManejoProdutivoPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_14),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_14
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7. Informação do Rebanho",
                    Page="DiagBoviCorte0315InformacaoPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_15),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_15
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "8. Informação Econômicas",
                    Page="DiagBoviCorte0316EconomiaPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_16),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_16
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "9. Caracterização da Pastagem",
                    Page="DiagBoviCorte0317CaracterizacaoPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_17),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_17
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "10. Benfeitorias",
                    Page="DiagBoviCorte0318BenfeitoriasPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_18),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_18
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "11. Máquinas e Equipamentos",
                    Page="DiagBoviCorte0319MaquinasPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_19),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_19
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "12. Sucessão da Atividade",
                    Page="DiagBoviCorte0320SucessaoFamiliarPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_20),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_20
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "13. Sonho do Produtor",
                    Page="DiagBoviCorte0321SonhoPage",
                    Cor = MontarCor(DiagnosticoBovinoculturaCorte.situacao_21),
                    Situacao = DiagnosticoBovinoculturaCorte.situacao_21
                }
            }.ToList();

        }

        /// <summary>
        /// Eight horticulture entries. Besides the numbered sections 1 to 6, two sub-items, 2.1 and
        /// 2.2, have their own situacao_0201 and situacao_0202 fields and are listed right after
        /// section 2.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagHorticultura()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoHorticultura = repositoryWrapper.DiagnosticoHorticulturaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            if (DiagnosticoHorticultura == null)
            {
                // Iniciar creates the starting record when none is found for the property;
                // otherwise the record is marked unsynchronised, time-stamped and saved.
                DiagnosticoHorticultura = repositoryWrapper.DiagnosticoHorticulturaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                DiagnosticoHorticultura.issincronizado = false;
                DiagnosticoHorticultura.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoHorticulturaRepository.Alterar(DiagnosticoHorticultura);
            }

            // Taken from the horticulture entity's key after the record has been loaded or
            // started.
            iddodiagnostico = DiagnosticoHorticultura.diagnosticohorticulturaid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // The Page names encode the section code, for example 030201 for sub-item 2.1.
                    // This matches the situacao_0201 field read in the same entry.
                    titulo = "1. Informações da Atividade",
                    Page="DiagHorticultura0301AtividadesPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_01),
                    Situacao = DiagnosticoHorticultura.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Informações da Produção",
                    Page="DiagHorticultura030200ProducaoPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_02),
                    Situacao = DiagnosticoHorticultura.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2.1. Produção Média do Último Ano",
                    Page="DiagHorticultura030201ProducaoMediaPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_0201),
                    Situacao = DiagnosticoHorticultura.situacao_0201
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2.2. Equipamento Proteção Individual (EPI)",
                    Page="DiagHorticultura030202QuantoEPIPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_0202),
                    Situacao = DiagnosticoHorticultura.situacao_0202
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Mercado e Processamento",
                    Page="DiagHorticultura0303MercadoProcessamentoPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_03),
                    Situacao = DiagnosticoHorticultura.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Formação Profissional Rural",
                    Page="DiagHorticultura0304FormacaoProfissionalPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_04),
                    Situacao = DiagnosticoHorticultura.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Sonho do Produtor",
                    Page="DiagHorticultura0305SonhoPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_05),
                    Situacao = DiagnosticoHorticultura.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Observações do Entrevistador",
                    Page="DiagHorticultura0306ObservacaoPage",
                    Cor = MontarCor(DiagnosticoHorticultura.situacao_06),
                    Situacao = DiagnosticoHorticultura.situacao_06
                }
            }.ToList();

        }


        /// <summary>
        /// Seven dairy sections reading situacao_01 to situacao_07. ListarItens sends labels
        /// beginning with "BOVINOCULTURA DE LEITE" here, which are checked before the sheep test.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagLeite()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoLeite = repositoryWrapper.DiagnosticoLeiteRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            if (DiagnosticoLeite == null)
            {
                DiagnosticoLeite = repositoryWrapper.DiagnosticoLeiteRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                // Here only the sync flag is cleared before Alterar; the audit time is not set,
                // unlike the beef-cattle and horticulture paths.
                DiagnosticoLeite.issincronizado = false;
                repositoryWrapper.DiagnosticoLeiteRepository.Alterar(DiagnosticoLeite);
            }

            // The dairy entity's key, recorded for the pages opened from this menu.
            iddodiagnostico = DiagnosticoLeite.diagnosticoleiteid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Page names follow the 03xx pattern of the standard form, keyed to the
                    // section number in each title.
                    titulo = "1. Informações Sobre Produção",
                    Page="DiagnosticoLeite0301InformacoesPage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_01),
                    Situacao = DiagnosticoLeite.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Conhecimento Sobre a Cadeia Produtiva de Leite",
                    Page="DiagnosticoLeite0302ConhecimentoPage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_02),
                    Situacao = DiagnosticoLeite.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Alimentação do Rebanho",
                    Page="DiagnosticoLeite0303AlimentacaoPage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_03),
                    Situacao = DiagnosticoLeite.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Sanidade Animal",
                    Page="DiagnosticoLeite0304SanidadePage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_04),
                    Situacao = DiagnosticoLeite.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Manejo do Rebanho",
                    Page="DiagnosticoLeite0305ManejoPage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_05),
                    Situacao = DiagnosticoLeite.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Manejo Reprodutivo",
                    Page="DiagnosticoLeite0306ManejoReprodutivoPage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_06),
                    Situacao = DiagnosticoLeite.situacao_06
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7. Qualidade do Leite",
                    Page="DiagnosticoLeite0307QualidadePage",
                    Cor = MontarCor(DiagnosticoLeite.situacao_07),
                    Situacao = DiagnosticoLeite.situacao_07
                }
            }.ToList();

        }

        /// <summary>
        /// Seven sheep sections reading situacao_01 to situacao_07. They are reached only by labels
        /// that begin with "OVINOCULTURA".
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagOvinocultura()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoOvinocultura = repositoryWrapper.DiagnosticoOvinoculturaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            if (DiagnosticoOvinocultura == null)
            {
                DiagnosticoOvinocultura = repositoryWrapper.DiagnosticoOvinoculturaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                // An existing sheep record is saved with its sync flag cleared. As with beekeeping
                // and dairy, its audit time is left as it was.
                DiagnosticoOvinocultura.issincronizado = false;
                repositoryWrapper.DiagnosticoOvinoculturaRepository.Alterar(DiagnosticoOvinocultura);
            }

            // Set from the sheep entity's key after the load-or-start step.
            iddodiagnostico = DiagnosticoOvinocultura.diagnosticoovinoculturaid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Page names for this program are short and numbered only, for example
                    // DiagOvino01Page for section 1.
                    titulo = "1. Informações sobre produção",
                    Page="DiagOvino01Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_01),
                    Situacao = DiagnosticoOvinocultura.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Conhecimento sobre a cadeia produtiva da ovinocultura",
                    Page="DiagOvino02Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_02),
                    Situacao = DiagnosticoOvinocultura.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Alimentação do rebanho",
                    Page="DiagOvino03Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_03),
                    Situacao = DiagnosticoOvinocultura.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Sanidade animal",
                    Page="DiagOvino04Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_04),
                    Situacao = DiagnosticoOvinocultura.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Manejo do rebanho",
                    Page="DiagOvino05Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_05),
                    Situacao = DiagnosticoOvinocultura.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Manejo reprodutivo",
                    Page="DiagOvino06Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_06),
                    Situacao = DiagnosticoOvinocultura.situacao_06
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7. Cuidados com cordeiro",
                    Page="DiagOvino07Page",
                    Cor = MontarCor(DiagnosticoOvinocultura.situacao_07),
                    Situacao = DiagnosticoOvinocultura.situacao_07
                }
            }.ToList();
        }

        /// <summary>
        /// Seven fish-farming sections reading situacao_01 to situacao_07, built by the same
        /// load-or-start pattern as the other programs.
        /// </summary>
        public List<DiagnosticoAreaPoco> ListaItensDoDiagPiscicultura()
        {
            //Utilizar esse ultimo registro de diagnosticos
            DiagnosticoPiscicultura = repositoryWrapper.DiagnosticoPisciculturaRepository.ObterTodos()
                 .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                 .LastOrDefault();

            // No matching record leads to Iniciar; otherwise the existing one is marked
            // unsynchronised, time-stamped and saved through Alterar.
            if (DiagnosticoPiscicultura == null)
            {
                DiagnosticoPiscicultura = repositoryWrapper.DiagnosticoPisciculturaRepository.Iniciar(educturmapessoapropriedadeid, UsuarioId);
            }
            else
            {
                DiagnosticoPiscicultura.issincronizado = false;
                DiagnosticoPiscicultura.auditoriadatahora = DateTime.Now;
                repositoryWrapper.DiagnosticoPisciculturaRepository.Alterar(DiagnosticoPiscicultura);
            }

            // The fish-farming key becomes the instance's current diagnostic id, replacing any id
            // left by an earlier call on the same service.
            iddodiagnostico = DiagnosticoPiscicultura.diagnosticopisciculturaid;

            return new List<DiagnosticoAreaPoco>()
            {
                new DiagnosticoAreaPoco
                {
                    // Each entry's colour and status come from the same situacao field, in section
                    // order from 1 to 7.
                    titulo = "1. Informações sobre Produção",
                    Page="DiagPiscicultura01InformacaoProducaoPage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_01),
                    Situacao = DiagnosticoPiscicultura.situacao_01
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "2. Conhecimento sobre a cadeia produtiva da piscicultura",
                    Page="DiagPiscicultura02ConhecimentoPage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_02),
                    Situacao = DiagnosticoPiscicultura.situacao_02
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "3. Alimentação",
                    Page="DiagPiscicultura03AlimentacaoPage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_03),
                    Situacao = DiagnosticoPiscicultura.situacao_03
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "4. Sanidade Animais",
                    Page="DiagPiscicultura04SanidadePage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_04),
                    Situacao = DiagnosticoPiscicultura.situacao_04
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "5. Manejo dos Lotes",
                    Page="DiagPiscicultura05ManejoPage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_05),
                    Situacao = DiagnosticoPiscicultura.situacao_05
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "6. Controle de Alevinos",
                    Page="DiagPiscicultura06ControleAlevinosPage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_06),
                    Situacao = DiagnosticoPiscicultura.situacao_06
                },
                new DiagnosticoAreaPoco
                {
                    titulo = "7. Cuidados com a Piscicultura",
                    Page="DiagPiscicultura07CuidadosPage",
                    Cor = MontarCor(DiagnosticoPiscicultura.situacao_07),
                    Situacao = DiagnosticoPiscicultura.situacao_07
                }
            }.ToList();

        }

    }
}
