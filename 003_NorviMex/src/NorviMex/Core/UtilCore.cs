/*
 * Static helpers that map an OndeEstouEnum value to a base REST address, map such an address back
 * to a display label, and turn MensagemErroEnum values into user messages. GetUrlRest and
 * GetUrlRestText must stay in step: every address returned by the first is a case label in the
 * second, so changing one without the other sends that label to "ERRO". ToMensagemTexto is an
 * extension method.
 */
using NorviMex.Core.Models.Enums;
using System;

namespace NorviMex.Core
{
    public static class UtilCore
    {
        /// <summary>
        /// Método para enumerar as URL disponíveis
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetUrlRest(OndeEstouEnum url)
        {
            // Each of the seven listed members maps to one address. Any other value, such as a new
            // member or a cast integer, throws NotImplementedException instead of returning null.
            switch (url)
            {
                // The ForaDaCasaRural and Homologacao_ForaDaCasaRural cases share a host and port
                // and differ only in the final path segment, and the two NaCasaRural cases do the
                // same.
                case OndeEstouEnum.ForaDaCasaRural:
                    return "http://servidor-externo.example:5000/ComprovaV2/";
                case OndeEstouEnum.NaCasaRural:
                    return "http://192.168.0.112:5000/ComprovaV2/";
                case OndeEstouEnum.Ycaro:
                    return "http://estacao-dev.example/ExtranetRestful/";
                case OndeEstouEnum.Rodrigo:
                    return "http://10.10.20.84/ExtranetRestful/";
                case OndeEstouEnum.Localhost:
                    return "http://localhost:50826/";
                case OndeEstouEnum.Homologacao_NaCasaRural:
                    return "http://192.168.0.112:5000/ComprovaHomV2/";
                case OndeEstouEnum.Homologacao_ForaDaCasaRural:
                    return "http://servidor-externo.example:5000/ComprovaHomV2/";
                default:
                    throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Método para retornar o texto a partir de Url
        /// </summary>
        /// <param name="urlRest"></param>
        /// <returns></returns>
        public static string GetUrlRestText(string urlRest)
        {
            // Matching is exact and ordinal on the whole string, including the trailing slash, so
            // an address without that slash returns "ERRO".
            switch (urlRest)
            {

                case "http://servidor-externo.example:5000/ComprovaV2/":
                    return "Fora da Casa Rural";
                case "http://192.168.0.112:5000/ComprovaV2/":
                    return "Na Casa Rural";
                case "http://estacao-dev.example/ExtranetRestful/":
                    return "PC (Y)";
                case "http://10.10.20.84/ExtranetRestful/":
                    return "PC (R)";
                case "http://localhost:50826/":
                    return "Localhost";
                case "http://192.168.0.112:5000/ComprovaHomV2/":
                    return "Homologação (Na Casa Rural)";
                case "http://servidor-externo.example:5000/ComprovaHomV2/":
                    return "Homologação (Fora da Casa Rural)";
                // Unknown input and null both land here instead of throwing, unlike GetUrlRest.
                default:
                    return "ERRO";
            }
        }

        /// <summary>
        /// Método para converter o tipo enum a mensagem de texto
        /// </summary>
        /// <param name="mensagemErroEnum"></param>
        /// <returns></returns>
        public static string ToMensagemTexto(this MensagemErroEnum mensagemErroEnum)
        {
            // The 14 listed members get fixed texts; every other member falls through to the
            // default.
            switch (mensagemErroEnum)
            {
                case MensagemErroEnum.Agendamento_nao_pode_ser_iniciado_por_prazo_vencido:
                    return "Agendamento bloqueado, acesse o sistema e solicite uma nova data.";

                case MensagemErroEnum.Agendamento_de_curso_nao_permite_antecipar_a_data_de_inicio:
                    return "Não é permitido iniciar antes do dia agendado. Verifique se esse agendamento é o correto ou solicite a alteração da data.";

                case MensagemErroEnum.Relogio_configurado_como_manual:
                    return "Por favor, solicitamos que configure a data e hora do seu celular para a obtenção automática ou entre em contato com o seu supervisor para que solucione o ocorrido.";

                case MensagemErroEnum.Conflito_de_relogio_em_relacao_ao_ponto_inicial:
                    return "Foi identificado alteração na configuração do relógio, volte para a configuração anterior ou entre em contato com o seu supervisor.";

                case MensagemErroEnum.Evento_ja_finalizado:
                    return "Evento já finalizado.";

                case MensagemErroEnum.Nao_registrou_o_minimo_de_foto:
                    // The photo count appears literally in this text, so the message must be
                    // edited if the required count changes.
                    return "Registre no mínimo 2 (duas) fotos.";
                case MensagemErroEnum.RegistroJaCancelado:
                    return "Registro já cancelado.";
                case MensagemErroEnum.NaoIniciado:
                    return "Não iniciado.";
                case MensagemErroEnum.JaFinalizado:
                    return "Agendamento já finalizado.";
                case MensagemErroEnum.NaoFinalizado:
                    return "Agendamento não finalizado.";
                case MensagemErroEnum.JaSincronizado:
                    return "Agendamento já sincronizado.";
                // The member name contains an accented character, so any reference must use
                // exactly that spelling.
                case MensagemErroEnum.NãoPermitidoPorquePossuiFotos:
                    return "O agendamento possuí fotos cadastradas. Por favor, exclua todas as fotos para prosseguir com o cancelamento do registro de iniciado.";
                case MensagemErroEnum.MotivoNaoPreenchido:
                    return "Preencha o motivo do cancelamento desse registro (com o mínimo de 5 caracteres).";
                case MensagemErroEnum.PrazoExpirado:
                    return "Prazo expirado para cancelamento do registro";
                default:
                    // The fallback builds text from the member name by replacing underscores with
                    // spaces and appending a period, so a member Abc_def gives "Abc def.". A
                    // camel-case name stays unspaced, and an undefined numeric value prints as its
                    // number, so 99 gives "99.".
                    return mensagemErroEnum.ToString().Replace('_', ' ') + ".";
            }
        }
    }
}
