/*
 * Coordinates one clock-in or clock-out for an event. The constructor captures the device's clock
 * settings and chooses the start or finish rules from isiniciado. Validar turns a failed rule into
 * an error alert, and ConfirmarAcao applies the rule, saves the event and adds a registro.
 * ConfirmarAcao does not validate, so callers run Validar first and check its result.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Repository;
using GARSAREL.Framework.Util.Models;
using GARSAREL.Framework.XamarinSqLite.Interface;
using System;

namespace NorviMex.Core.Services.RegistroDePonto
{
    public class RegistrarPontoService
    {
        readonly RepositoryWrapper _repositoryWrapper;

        Models.Evento _evento;

        public IRegistrarPonto RegistrarPonto { get; private set; }

        public RegistrarPontoService(
            Models.Evento evento, RepositoryWrapper repositoryWrapper, IAppVersion appVersion, IGetDeviceId identificacao)
        {
            _evento = evento;
            _repositoryWrapper = repositoryWrapper;

            var LogPontoAtual = new LogPontoDTO
            {
                AutoTime = appVersion.GetAutoTime(),
                AutoTimeZone = appVersion.GetAutoTimeZone(),
                ModoDesenvolvedor = appVersion.GetModoDesenvolvedor(),
                TimeZone = TimeZoneInfo.Local.DisplayName,
                Identificacao = identificacao.Get()
            };

            // The choice is made once here, so a new instance is needed to get the other rules
            // after the event changes state.
            if (!_evento.isiniciado)
            {
                RegistrarPonto = new RegistrarPontoIniciarService(_evento, LogPontoAtual);
                return;
            }

            // The photo count and active points are loaded only on the finish path, where Validar
            // needs QtdeFotos.
            RegistrarPonto = new RegistrarPontoFinalizarService(_evento, LogPontoAtual)
            {
                QtdeFotos = _repositoryWrapper.EventoFotoRepository.QtdeFotos(_evento.eventoid),
                PontosAtivos = _repositoryWrapper.EventoRegistroRepository.ObterTodosAtivos(_evento.eventoid)
            };
        }

        public bool Validar()
        {
            if (!RegistrarPonto.Validar())
            {
                Alerta = new AlertaViewModel("Erro", RegistrarPonto.MensagemErroEnum.ToMensagemTexto(), "Ok");
                return false;
            }

            return true;
        }

        public AlertaViewModel Alerta { get; set; }

        public void ConfirmarAcao(
            int usuarioId, double latitude, double longitude, bool isFromMockProvider, DateTimeOffset? timestamp, double altitude)
        {

            // This call sets the event's flag before Alterar saves it, so reordering would save
            // the old state.
            Alerta = RegistrarPonto.ConfirmarAcao();

            _repositoryWrapper.EventoRepository.Alterar(_evento);

            // The state is stored by its enum name, "Iniciado" or "Finalizar", the same strings
            // CancelarRegistroPontoService switches on. A timestamp keeps only its clock time and
            // drops its offset, and null stays null.
            _repositoryWrapper.EventoRegistroRepository.Incluir(_evento,
                latitude,
                longitude,
                RegistrarPonto.SituacaoEventoEnum.ToString(),
                usuarioId,
                isFromMockProvider,
                timestamp.HasValue ? timestamp.GetValueOrDefault().DateTime : null,
                altitude,
                RegistrarPonto.LogPontoAtual);
        }
    }
}
