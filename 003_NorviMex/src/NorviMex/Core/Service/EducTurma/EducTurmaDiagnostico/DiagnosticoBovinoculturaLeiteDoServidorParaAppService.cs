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
    /// Syncs dairy cattle diagnostics from the server list into the local store for one user.
    /// </summary>
    public class DiagnosticoBovinoculturaLeiteDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticoleite>
    {
        DiagnosticoLeiteRepository _repository;

        public DiagnosticoBovinoculturaLeiteDoServidorParaAppService(DiagnosticoLeiteRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticoleite> listaRestful,
            int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "BOVINOCULTURA DE LEITE")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Only this user's rows are loaded; the same list feeds every fix step and the import.
            List<educturmadiagnosticoleite> listaBd = _repository.ObterTodos()
                .Where(c => c.usuarioid == _usuarioid)
                .ToList();

            // Duplicates go first so each property keeps one row to receive the server id.
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (educturmadiagnosticoleite diagnosticoApi in _listaRestful)
            {
                // Matching is by server id; throws if two local rows share one.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticoleiteid == diagnosticoApi.educturmadiagnosticoleiteid);

                if (diagnosticoBd == null)
                {
                    // The new row gets only its keys; Importar copies the server content into it.
                    diagnosticoBd = new educturmadiagnosticoleite()
                    {
                        educturmadiagnosticoleiteid = diagnosticoApi.educturmadiagnosticoleiteid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBd);
                }

                // Rows being edited on the device are not overwritten by server data.
                if (!diagnosticoBd.iseditando)
                {
                    int diagnosticoId = diagnosticoBd.diagnosticoleiteid;
                    _repository.Importar(diagnosticoApi, diagnosticoId, _usuarioid);
                }
            }
        }

        /// <summary>
        /// Gives rows created offline (server id 0) the id of the server diagnostic for the same
        /// property. Exceptions are swallowed so the sync goes on.
        /// </summary>
        private void FixDiagnosticoSemId(List<educturmadiagnosticoleite> listaBd)
        {
            try
            {
                foreach (educturmadiagnosticoleite diagnosticoBd in listaBd.Where(c => c.educturmadiagnosticoleiteid == 0))
                {
                    educturmadiagnosticoleite diagnosticoApi = _listaRestful
                        .FirstOrDefault(c => c.educturmapessoapropriedadeid == diagnosticoBd.educturmapessoapropriedadeid);

                    if (diagnosticoApi != null)
                    {
                        diagnosticoBd.educturmadiagnosticoleiteid = diagnosticoApi.educturmadiagnosticoleiteid;
                        _repository.Alterar(diagnosticoBd);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Keeps one row per property, the one with the highest server id (the model has no audit date); the others are logged as JSON and deleted.
        /// </summary>
        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticoleite> listaBd)
        {
            var listaParaExcluir = listaBd
                .GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaParaExcluir)
            {
                foreach (var diagnostico in grupoPropriedade
                    .OrderByDescending(c => c.educturmadiagnosticoleiteid)
                    .Skip(1)
                )
                {
                    _logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString() + "_" + _programa, diagnostico.ToJson(), _usuarioid);
                    _repository.Excluir(diagnostico.diagnosticoleiteid);
                    listaBd.Remove(diagnostico);
                }
            }
        }

        /// <summary>
        /// Rows under edit are revalidated and saved, since the import loop skips them.
        /// </summary>
        private void FixValidarPreenchimento(List<educturmadiagnosticoleite> listaBd)
        {
            foreach (var diagnostico in listaBd.Where(c => c.iseditando))
            {
                new DiagnosticoBovinoculturaLeiteValidacaoService(diagnostico).ValidarGeral();
                _repository.Alterar(diagnostico);
            }
        }
    }
}
