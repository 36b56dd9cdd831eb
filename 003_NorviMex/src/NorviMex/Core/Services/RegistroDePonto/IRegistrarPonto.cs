using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using GARSAREL.Framework.Util.Models;

namespace NorviMex.Core.Services.RegistroDePonto
{
    /// <summary>
    /// A time-clock action. Validar must pass before ConfirmarAcao is called. When validation
    /// fails, MensagemErroEnum holds the reason, and NovaSituacaoDoBotao gives the next state of
    /// the button.
    /// </summary>
    public interface IRegistrarPonto
    {
        /// <summary>
        /// mensagem de erro ao ocorrer algum erro, sendo apenas uma referência da mensagem padrão para não ter que ficar enviando a mesma mensagem
        /// de erro
        /// </summary>
        MensagemErroEnum MensagemErroEnum { get; }

        /// <summary>
        /// Objeto do log de ponto que será gravado no Point
        /// </summary>
        LogPontoDTO LogPontoAtual { get; }

        /// <summary>
        /// Validar se pode registrar no momento atual ou não
        /// </summary>
        /// <returns></returns>
        bool Validar();

        /// <summary>
        /// Confirmar a ação de acordo com a implementação
        /// </summary>
        AlertaViewModel ConfirmarAcao();

        /// <summary>
        /// Situação atual do evento que responsável também a onde o botão se encontra no momento e onde ele irá
        /// </summary>
        SituacaoEventoEnum SituacaoEventoEnum { get; }

        /// <summary>
        /// nova situação do botão
        /// </summary>
        SituacaoEventoEnum NovaSituacaoDoBotao();
    }
}
