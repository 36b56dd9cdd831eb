/*
 * Does the same merge for apiculture diagnostics. Salvar loads the user's local rows once and then
 * removes per-property duplicates, fills missing shared ids by property, and revalidates rows
 * being edited, all on that one list. After that it inserts a row for each incoming item with no
 * local match by shared id. Every row not being edited is overwritten from the incoming data
 * through Importar.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    public class DiagnosticoApiculturaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticoapicultura>
    {
        DiagnosticoApiculturaRepository _repository;
        public DiagnosticoApiculturaDoServidorParaAppService(DiagnosticoApiculturaRepository repository, LogRepository logRepository, IList<educturmadiagnosticoapicultura> listaRestful, int usuarioid) : base(repository, logRepository, listaRestful, usuarioid, "APICULTURA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Every later step works on this in-memory list, so the step order decides what each
            // one sees.
            var listaBd = _repository.ObterTodos().Where(c => c.usuarioid == _usuarioid).ToList();
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);
            foreach (var diagnosticoApi in _listaRestful)
            {
                // SingleOrDefault throws when two local rows share the incoming id.
                var diagnosticoBanco = listaBd.SingleOrDefault(c => c.educturmadiagnosticoapiculturaid == diagnosticoApi.educturmadiagnosticoapiculturaid);
                if (diagnosticoBanco == null)
                {
                    diagnosticoBanco = new educturmadiagnosticoapicultura
                    {
                        educturmadiagnosticoapiculturaid = diagnosticoApi.educturmadiagnosticoapiculturaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBanco);
                }
                // Rows being edited locally keep their data; all others are overwritten using the
                // local key.
                if (!diagnosticoBanco.iseditando)
                {
                    int idBanco = diagnosticoBanco.diagnosticoapiculturaid;
                    _repository.Importar(diagnosticoApi, idBanco, _usuarioid);
                }
            }
        }

        /// <summary>
        /// Zero ids are filled from the first incoming item with the same property, and errors are
        /// swallowed so the rest of Salvar continues.
        /// </summary>
        private void FixDiagnosticoSemId(List<educturmadiagnosticoapicultura> listaBd)
        {
            try
            {
                foreach (var item in listaBd.Where(c => c.educturmadiagnosticoapiculturaid == 0))
                {
                    educturmadiagnosticoapicultura diagnosticoApi = _listaRestful.FirstOrDefault(c => c.educturmapessoapropriedadeid == item.educturmapessoapropriedadeid);
                    if (diagnosticoApi != null)
                    {
                        item.educturmadiagnosticoapiculturaid = diagnosticoApi.educturmadiagnosticoapiculturaid;
                        _repository.Alterar(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the fill step, this has no try/catch, so a failed log or delete stops Salvar
        /// before any import.
        /// </summary>
        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticoapicultura> listaBd)
        {
            var listaduplicados = listaBd.GroupBy(c => c.educturmapessoapropriedadeid)
                 .Where(c => c.Count() > 1)
                 .ToList();
            foreach (var duplicado in listaduplicados)
            {
                // Sorting newest first and skipping one keeps the latest row, for example keeping
                // the 12:00 row out of 10:00 and 12:00.
                var listaparaexcluir = duplicado.OrderByDescending(c => c.auditoriadatahora).Skip(1);
                foreach (var x in listaparaexcluir)
                {
                    _logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado + "_" + this._programa, x.ToJson(), _usuarioid);
                    _repository.Excluir(x.diagnosticoapiculturaid);
                    listaBd.Remove(x);
                }
            }
        }

        /// <summary>
        /// A validation or save error stops Salvar here.
        /// </summary>
        private void FixValidarPreenchimento(List<educturmadiagnosticoapicultura> listaBd)
        {
            foreach (var diagnosticoApiculuta in listaBd.Where(c => c.iseditando))
            {
                new NorviMex.Core.Service.EducTurma.Validacao.DiagnosticoApiculturaValidacaoService(diagnosticoApiculuta).ValidarGeral();
                _repository.Alterar(diagnosticoApiculuta);
            }
        }
    }
}
