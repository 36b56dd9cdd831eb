/*
 * Drives the student pre-registration screens through a Telefone session. Each test first calls
 * AbrirLista to log in and open the student list of course 240101. It then fills the three
 * registration steps by tapping, typing and picking, and checks the stored records through
 * t.Banco's EventoPessoaRepository. Campo types into the element numbered right after a label, so
 * these tests depend on each input directly following its label.
 */
using System.Linq;
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using NorviMex.ViewModels;
using NorviMex.Views.Aluno;
using Xunit;

namespace NorviMex.Tests.App
{
    /// <summary>Pre-registering the students of an event, on the phone as maria.</summary>
    public class AlunosTests
    {
        [Fact]
        public void Cadastra_um_aluno_nas_tres_etapas_e_edita_de_novo()
        {
            using (var t = new Telefone())
            {
                AbrirLista(t);
                Assert.Equal(new[] { "JULIANA ROCHA MENDES", "RAFAEL GOMES DUARTE" }, t.ViewModel<ListaAlunosPageViewModel>().Alunos.Select(c => c.nome));

                t.Phone.Tap("Add");
                Campo(t, "CPF", "52998224725");
                Campo(t, "Data de Nascimento", "1995-03-20");
                // Picks option 2 in the control right after the "Sexo" label; the assertion below
                // expects sexo "F" from this choice.
                t.Phone.Pick(t.Phone.Find("Sexo") + 1, 2);
                t.Phone.Tap("Próximo");
                // Próximo is tried with Nome Completo still empty, so step one must raise an alert
                // and stay open. The CPF and sexo entered before the alert still reach the saved
                // record, as the later assertions show.
                Assert.StartsWith("Atenção: Por favor, preencha os campos \"Nome\"", t.Alertas.Last());
                Assert.IsType<CadastroAluno01InformacoesGeraisPage>(t.Pagina);

                Campo(t, "Nome Completo", "CARLA NUNES PRADO");
                Campo(t, "Celular", "67988887777");
                Campo(t, "Telefone", "6733334444");
                t.Phone.Tap("Próximo");
                Campo(t, "CEP", "79002000");
                Campo(t, "Endereço (Rua/Av.)", "RUA DAS FLORES");
                t.Phone.Tap("Próximo");
                t.Phone.Pick(t.Phone.Find("Raça/Cor") + 1, 3);
                t.Phone.Tap("Salvar");

                Assert.IsType<ListaAlunosPage>(t.Pagina);
                var aluno = t.Banco.EventoPessoaRepository.ObterTodos().ToList().Single(c => c.nome == "CARLA NUNES PRADO");
                // admetniaid 3 comes from picking option 3 under "Raça/Cor", and educturmaid 511
                // from the course opened in AbrirLista.
                Assert.Equal(("52998224725", "79002000", "F", 3, 511, 101), (aluno.cpfcnpj, aluno.cep, aluno.sexo, aluno.admetniaid, aluno.educturmaid, aluno.pessoaidinstrutor));
                // Phones typed as bare digits are expected back formatted, e.g. "67988887777"
                // becomes "(67) 98888-7777".
                Assert.Equal(("(67) 98888-7777", "(67) 3333-4444", "RUA DAS FLORES"), (aluno.telefonecelular, aluno.telefoneresidencial, aluno.logradouro));
                Assert.Equal((true, true), (aluno.isiniciado, aluno.isfinalizado));

                t.Phone.Tap("CARLA NUNES PRADO");
                Assert.Equal("CARLA NUNES PRADO", t.ViewModel<CadastroAluno01InformacoesGeraisPageViewModel>().EventoPessoa.nome);
                Campo(t, "Nome Social", "CARLINHA");
                t.Phone.Tap("Próximo");
                t.Phone.Tap("Próximo");
                t.Phone.Tap("Salvar");

                var alunos = t.Banco.EventoPessoaRepository.ObterTodos().ToList();
                // Editing the same student updates her record rather than adding one, so the count
                // stays at three, with her as the third entry.
                Assert.Equal(3, alunos.Count);
                Assert.Equal(("CARLINHA", "52998224725", true), (alunos[2].nomesocial, alunos[2].cpfcnpj, alunos[2].isfinalizado));
                Assert.Equal(3, t.ViewModel<ListaAlunosPageViewModel>().Alunos.Count);

                // Not sent yet (the visit is open): the agenda's download keeps her.
                t.Phone.Back();
                t.Phone.Back();
                // Two backs lead to the agenda, where the refresh must report success and still
                // keep the student who has not been sent.
                t.Phone.Tap("refresh_branco.png");
                Assert.Contains("Sucesso!: Operação realizada com sucesso!", t.Alertas);
                Assert.Contains(t.Banco.EventoPessoaRepository.ObterTodos().ToList(), c => c.nome == "CARLA NUNES PRADO");
                Assert.Empty(t.Phone.Errors);
            }
        }

        [Fact]
        public void Aluno_sem_raca_fica_iniciado_sem_finalizar_e_o_toque_duplo_abre_o_tocado()
        {
            using (var t = new Telefone())
            {
                AbrirLista(t);
                t.Phone.Tap("Add");
                Campo(t, "Nome Completo", "PAULO SEM RACA");
                Campo(t, "Data de Nascimento", "2000-01-01");
                t.Phone.Pick(t.Phone.Find("Sexo") + 1, 1);
                t.Phone.Tap("Próximo");
                t.Phone.Tap("Próximo");
                t.Phone.Tap("Salvar");

                var aluno = t.Banco.EventoPessoaRepository.ObterTodos().ToList().Single(c => c.nome == "PAULO SEM RACA");
                // Skipping the Raça/Cor pick leaves step three Pendente, so the record is started
                // but not finished.
                Assert.Equal((SituacaoPreenchimentoDiagnosticoEnum.Completo, SituacaoPreenchimentoDiagnosticoEnum.Completo, SituacaoPreenchimentoDiagnosticoEnum.Pendente),
                    (aluno.situacao_01, aluno.situacao_02, aluno.situacao_03));
                Assert.Equal((true, false), (aluno.isiniciado, aluno.isfinalizado));

                t.Phone.Tap("PAULO SEM RACA");
                t.Phone.Back();
                // After opening and leaving the student, exactly one element of Kind "tap" must be
                // on screen. Tapping it by its number has to reopen that same student.
                t.Phone.Tap(t.Phone.Elements.Single(c => c.Kind == "tap").Number);
                Assert.Equal("PAULO SEM RACA", t.ViewModel<CadastroAluno01InformacoesGeraisPageViewModel>().EventoPessoa.nome);
                Assert.Empty(t.Phone.Errors);
            }
        }

        /// <summary>Logs in and opens the students of the course 240101 (class 511).</summary>
        private static void AbrirLista(Telefone t)
        {
            t.Entrar();
            t.Phone.Menu();
            t.Phone.Tap("Agenda");
            t.Phone.Tap("240101");
            t.Phone.Tap("Cadastrar Alunos");
            // Fails early if the taps did not end on the student list, before the callers start
            // typing into fields.
            Assert.IsType<ListaAlunosPage>(t.Pagina);
        }

        /// <summary>Types into the field under the label.</summary>
        private static void Campo(Telefone t, string rotulo, string texto) => t.Phone.Type(t.Phone.Find(rotulo) + 1, texto);
    }
}
