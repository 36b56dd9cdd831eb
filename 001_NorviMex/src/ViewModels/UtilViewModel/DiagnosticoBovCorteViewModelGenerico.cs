/*
 * Drives a beef-cattle diagnostic page. The record is looked up when the page is entered and its
 * serialized state is hashed. When the page is left, the record is validated and, if the hash no
 * longer matches, stamped with the time and Pessoa.UsuarioId and sent to Alterar.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Linq;

namespace NorviMex.ViewModels.UtilViewModel
{
    public abstract class DiagnosticoBovCorteViewModelGenerico : DiagnosticoViewModelGenerico
    {
        public DiagnosticoBovCorteViewModelGenerico(
        INavigationService navigationService,
        IPageDialogService pageDialogService)
        : base(navigationService, pageDialogService)
        {
        }
        private educturmadiagnosticobovinoculturacorte _diagnosticobovinoculturacorte;
        public educturmadiagnosticobovinoculturacorte DiagnosticoBovinoculturaCorte
        {
            get
            {
                return _diagnosticobovinoculturacorte;
            }
            set { SetProperty(ref _diagnosticobovinoculturacorte, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // LastOrDefault picks the final record for this property link, so if entries A then B
            // are stored for the same id, B is the one edited.
            DiagnosticoBovinoculturaCorte = RepositoryWrapper.DiagnosticoBovinoculturaCorteRepository.ObterTodos().Where(c => c.educturmapessoapropriedadeid == Diagnostico.educturmapessoapropriedadeid).LastOrDefault();

            _chave = DiagnosticoBovinoculturaCorte.ToJson().ToMd5();
        }
        private string _chave;
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Called on every exit whether or not anything was edited, and before the hash check,
            // so any fields it sets are part of the comparison.
            new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte). ValidarGeral();
            
            if (DiagnosticoBovinoculturaCorte.ToJson().ToMd5() != _chave)
            {
                DiagnosticoBovinoculturaCorte.iseditando = true;
                DiagnosticoBovinoculturaCorte.auditoriadatahora = DateTime.Now;
                DiagnosticoBovinoculturaCorte.auditoriausuarioid = Pessoa.UsuarioId;
                RepositoryWrapper.DiagnosticoBovinoculturaCorteRepository.Alterar(DiagnosticoBovinoculturaCorte);
            }

            // The program label travels in the outgoing parameters handed to the base.
            parameters.Add("Programa", "BOVINOCULTURA DE CORTE");

            base.OnNavigatedFrom(parameters);
        }
    }

}
