/*
 * Sends each apiculture diagnosis to the server in turn and persists each one locally right after
 * its send, so rows handled before an interruption are already stored. SincronizarDiagnosticos
 * loops over the list given at construction, and EnviarAsync reports each send as true or false.
 * The item's flags are then updated and SincronizacaoFinalizada is raised with that result.
 * Finally the single-item SalvarAlteracao overload writes the row.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.WebApiRepository.DiagnosticoApi;
using BraviTro.ModelData.DTO.EducTurma;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.EducTurma
{
    public class EnviarDiagnosticoApiculturaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoApiculturaRestfulService _diagnosticoApiculturaService;

        /// <summary>
        /// Any failed send sets this to true and nothing here sets it back, so it stays true for
        /// later calls on the same instance.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        
        public List<educturmadiagnosticoapicultura> ListaDiagnosticoApicultura { get; }
        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoApiculturaParaServidorService(RepositoryWrapper repositoryWrapper,
            DiagnosticoApiculturaRestfulService diagnosticoApiculturaService, List<educturmadiagnosticoapicultura> listaDiagnosticoApicultura)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoApiculturaService = diagnosticoApiculturaService;
            ListaDiagnosticoApicultura = listaDiagnosticoApicultura;
        }

        public async Task SincronizarDiagnosticos()
        {
            // An empty list returns without raising the event or saving anything.
            if (!ListaDiagnosticoApicultura.Any())
                return;

            foreach (var itemRegistro in ListaDiagnosticoApicultura)
            {
                var dadosCorretos = await EnviarAsync(itemRegistro);
                if (dadosCorretos)
                {
                    // After a successful send, the row counts as synchronized only if it is
                    // finalized, so an unfinished diagnosis is sent again next time. A failed row
                    // is saved with its flags unchanged.
                    itemRegistro.issincronizado = itemRegistro.isfinalizado;
                    itemRegistro.iseditando = false;
                }
                else
                {
                    IsPossuiErroNaSincronizacao = true;
                }

                SincronizacaoFinalizada(dadosCorretos);
                // Saving after the event means a handler that throws leaves this item unsaved,
                // while earlier items are already stored.
                SalvarAlteracao(itemRegistro);
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticoapicultura educturmadiagnosticoapicultura)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticoapicultura diagnosticoApicultura)
        {
            // A null response, a response without IsSucesso, or any exception from Post all count
            // as failure.
            try
            {
                var result = await _diagnosticoApiculturaService.Post(new EducTurmaDiagnosticoApiculturaEnvioDTO()
                {
                    operacao = "E",
                    diagnostico = diagnosticoApicultura
                });

                if (result == null || !result.IsSucesso)
                    return false;

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private void SalvarAlteracao()
        {
            _repositoryWrapper.DiagnosticoApiculturaRepository.Alterar(ListaDiagnosticoApicultura);
        }

        private void SalvarAlteracao(educturmadiagnosticoapicultura educturmadiagnosticoapicultura)
        {
            _repositoryWrapper.DiagnosticoApiculturaRepository.Alterar(educturmadiagnosticoapicultura);
        }
    }
}
