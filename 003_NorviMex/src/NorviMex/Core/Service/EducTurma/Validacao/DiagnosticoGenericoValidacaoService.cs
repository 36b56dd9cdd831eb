using NorviMex.Core.Models;
using System.Linq;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    public abstract class DiagnosticoGenericoValidacaoService<T> where T : IDiagnostico
    {
        // Verifica se todos os itens foram preenchidos e marca True ou False para o componente, essa marcação também pode ser utilizada para parciais completos

        public abstract bool[] PreenchimentosGeral();


        public DiagnosticoGenericoValidacaoService(T diagnostico)
        {
            Diagnostico = diagnostico;
        }
        public T Diagnostico { get; }

        /// <summary>
        /// With an empty array, All is true, so the result is Completo, not Pendente. Mixed true
        /// and false gives Parcial.
        /// </summary>
        public SituacaoPreenchimentoDiagnosticoEnum ValidaTela(bool[] arr)
        {
            // Se estiver completo retorna definição, retorna Pendente por default
            if (arr.All(c => c))
                return SituacaoPreenchimentoDiagnosticoEnum.Completo;
            else if (arr.Any(c => c))
                return SituacaoPreenchimentoDiagnosticoEnum.Parcial;
            else
                return SituacaoPreenchimentoDiagnosticoEnum.Pendente;
                
        }

        /// <summary>
        /// Call this after the section statuses are set. An empty array from PreenchimentosGeral
        /// would give isiniciado false but isfinalizado true.
        /// </summary>
        public void ValidarGeral()
                {
            var prenchimento = PreenchimentosGeral();

            Diagnostico.isiniciado = prenchimento.Any(c => c);
            // All true implies Any true, so a finished form is also started unless the array is
            // empty.
            Diagnostico.isfinalizado = prenchimento.All(c => c);

        }


    }
}
