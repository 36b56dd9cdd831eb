using NorviMex.Core.Models.Enums;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.EducTurma
{
    /// <inheritdoc/>
    public interface IEnviarDiagnosticoService
    {
        /// <inheritdoc/>
        event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        /// <summary>
        /// Sincroniza todos os diagnósticos dos usuários da base
        /// </summary>
        /// <returns></returns>
        Task SincronizarDiagnosticos();

        /// <inheritdoc/>
        bool IsPossuiErroNaSincronizacao { get; }
    }

    /// <inheritdoc/>
    public delegate void SincronizacaoFinalizadaEvent(bool isSucesso);
}
