using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    /// <summary>
    /// Syncs beef cattle diagnostics from the server list into the local store for one user.
    /// </summary>
    public class DiagnosticoBovinoculturaCorteDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticobovinoculturacorte>
    {
        DiagnosticoBovinoculturaCorteRepository _repository;

        public DiagnosticoBovinoculturaCorteDoServidorParaAppService(DiagnosticoBovinoculturaCorteRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticobovinoculturacorte> listaRestful,
            int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "BOVINOCULTURA DE CORTE")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Only this user's rows are loaded; the same list feeds every fix step and the import.
            List<educturmadiagnosticobovinoculturacorte> listaBd = _repository.ObterTodos()
                .Where(c => c.usuarioid == _usuarioid)
                .ToList();

            // Duplicates go first so each property keeps one row to receive the server id.
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (educturmadiagnosticobovinoculturacorte diagnosticoApi in _listaRestful)
            {
                // Matching is by server id; throws if two local rows share one.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticobovinoculturacorteid == diagnosticoApi.educturmadiagnosticobovinoculturacorteid);

                if (diagnosticoBd == null)
                {
                    // The new row gets only its keys; Importar copies the server content into it.
                    diagnosticoBd = new educturmadiagnosticobovinoculturacorte()
                    {
                        educturmadiagnosticobovinoculturacorteid = diagnosticoApi.educturmadiagnosticobovinoculturacorteid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBd);
                }

                // Rows being edited on the device are not overwritten by server data.
                if (!diagnosticoBd.iseditando)
                {
                    int diagnosticoId = diagnosticoBd.diagnosticocorteid;
                    _repository.Importar(diagnosticoApi, diagnosticoId, _usuarioid);
                }
            }
        }

        /// <summary>
        /// Gives rows created offline (server id 0) the id of the server diagnostic for the same
        /// property. Exceptions are swallowed so the sync goes on.
        /// </summary>
        private void FixDiagnosticoSemId(List<educturmadiagnosticobovinoculturacorte> listaBd)
        {
            try
            {
                foreach (educturmadiagnosticobovinoculturacorte diagnosticoBd in listaBd.Where(c => c.educturmadiagnosticobovinoculturacorteid == 0))
                {
                    educturmadiagnosticobovinoculturacorte diagnosticoApi = _listaRestful
                        .FirstOrDefault(c => c.educturmapessoapropriedadeid == diagnosticoBd.educturmapessoapropriedadeid);

                    if (diagnosticoApi != null)
                    {
                        diagnosticoBd.educturmadiagnosticobovinoculturacorteid = diagnosticoApi.educturmadiagnosticobovinoculturacorteid;
                        _repository.Alterar(diagnosticoBd);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the most recently audited row per property is kept; the others are logged as JSON and deleted.
        /// </summary>
        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticobovinoculturacorte> listaBd)
        {
            var listaParaExcluir = listaBd
                .GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaParaExcluir)
            {
                foreach (var diagnostico in grupoPropriedade
                    .OrderByDescending(c => c.auditoriadatahora)
                    .Skip(1)
                )
                {
                    _logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString() + "_" + _programa, diagnostico.ToJson(), _usuarioid);
                    _repository.Excluir(diagnostico.diagnosticocorteid);
                    listaBd.Remove(diagnostico);
                }
            }
        }

        /// <summary>
        /// Rows under edit are revalidated and saved, since the import loop skips them.
        /// </summary>
        private void FixValidarPreenchimento(List<educturmadiagnosticobovinoculturacorte> listaBd)
        {
            foreach (var diagnostico in listaBd.Where(c => c.iseditando))
            {
                new DiagnosticoBovinoculturaCorteValidacaoService(diagnostico).ValidarGeral();
                _repository.Alterar(diagnostico);
            }
        }
    }
}
