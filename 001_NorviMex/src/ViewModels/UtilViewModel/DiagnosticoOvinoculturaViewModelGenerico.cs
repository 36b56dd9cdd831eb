/*
 * Keeps the sheep diagnostic in sync with storage across a visit. Entering fetches the last record
 * linked to Diagnostico's educturmapessoapropriedadeid and stores an MD5 of its JSON. Leaving
 * validates the record, then sets iseditando and calls Alterar only when a fresh hash differs.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class DiagnosticoOvinoculturaViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoOvinoculturaViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticoovinocultura _diagnosticoovinocultura;
        public educturmadiagnosticoovinocultura DiagnosticoOvinocultura
        {
            get
            {
                return _diagnosticoovinocultura;
            }
            set { SetProperty(ref _diagnosticoovinocultura, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            DiagnosticoOvinocultura = RepositoryWrapper.DiagnosticoOvinoculturaRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoOvinocultura.ToJson().ToMd5();
        }
        /// <summary>
        /// Written only by OnNavigatedTo, so OnNavigatedFrom must come after it for the comparison
        /// to mean anything.
        /// </summary>
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            new DiagnosticoOvinoculturaValidacaoService(DiagnosticoOvinocultura).ValidarGeral();
            
            // Changing a single field changes the serialized JSON, so the hashes differ and the
            // record is saved; an untouched record is not written.
            if (DiagnosticoOvinocultura.ToJson().ToMd5() != _chave)
            {
                DiagnosticoOvinocultura.iseditando = true;
                RepositoryWrapper.DiagnosticoOvinoculturaRepository.Alterar(DiagnosticoOvinocultura);
            }

            // Added before base.OnNavigatedFrom so the outgoing parameters carry it.
            parameters.Add("Programa", "OVINOCULTURA");

            base.OnNavigatedFrom(parameters);
        }
    }

}
