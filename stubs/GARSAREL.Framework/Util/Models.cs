// Stand-in for the in-house GARSAREL framework (Util.Models): the alert a service hands to its page,
// and the audit markers of the models.
namespace GARSAREL.Framework.Util.Models
{
    public class AlertaViewModel
    {
        public AlertaViewModel(string tipo, string mensagemErro, string botaoCancelar)
        {
            Tipo = tipo;
            MensagemErro = mensagemErro;
            BotaoCancelar = botaoCancelar;
        }

        public string Tipo { get; set; }
        public string MensagemErro { get; set; }
        public string BotaoCancelar { get; set; }
    }
}

namespace GARSAREL.Framework.Util.Models.Auditoria
{
    public interface IAuditoria
    {
    }

    public interface IAuditoriaUsuario
    {
    }
}
