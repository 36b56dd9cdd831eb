/*
 * Shows the active students of one class and routes both editing an existing student and adding a
 * new one into the first registration page. The class comes from the Evento navigation parameter,
 * and its educturmaid keys both the list query and new records.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using NorviMex.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace NorviMex.ViewModels
{
    public class ListaAlunosPageViewModel : ViewModelBase
    {
        private EventoPoco _evento;
        public EventoPoco Evento
        {
            get => _evento;
            set => SetProperty(ref _evento, value);
        }

        private ObservableCollection<EventoPessoa> _Alunos;

        public ListaAlunosPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
          : base(navigationService)
        {
            BtnSelecionarAlunoCommand = new DelegateCommand<EventoPessoa>(async (eventoPessoa) => await CadastrarAlunosCommandAsync(eventoPessoa));
            BtnAddCommand = new DelegateCommand(async () => await AddCommand());
        }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // When the parameter is absent, the previous Evento is kept, so the list reloads for
            // the same class.
            if (parameters.ContainsKey("Evento"))
                Evento = parameters["Evento"] as EventoPoco;

            // Requires Evento and its educturmaid to be set, because .Value on a null id throws
            // InvalidOperationException. Reloading here on each arrival picks up students added or
            // changed in the registration pages.
            Alunos = RepositoryWrapper.EventoPessoaRepository.ObterTodosAtivos(Evento.educturmaid.Value).ToObservableCollection();

            base.OnNavigatedTo(parameters);
        }

        #region Commands

        public DelegateCommand BtnAddCommand { set; get; }

        async public Task AddCommand()
        {
            // A new record starts with only the class id and the logged-in instructor's PessoaId.
            // It then follows the same path as selecting an existing student.
            await CadastrarAlunosCommandAsync(new EventoPessoa() { educturmaid = Evento.educturmaid.Value, pessoaidinstrutor = Pessoa.PessoaId });
        }


        public ObservableCollection<EventoPessoa> Alunos 
        {
            get => _Alunos;
            set => SetProperty(ref _Alunos, value);
        }

        public DelegateCommand<EventoPessoa> BtnSelecionarAlunoCommand { set; get; }


        public async Task CadastrarAlunosCommandAsync(EventoPessoa eventoPessoa)
        {
            // Pushes non-modally, so the registration pages stack above this one in the navigation
            // history.
            await NavigationService.NavigateAsync("CadastroAluno01InformacoesGeraisPage", new NavigationParameters
            { 
                { "EventoPessoa", eventoPessoa }
            }, useModalNavigation: false);
        }

        #endregion
    }
}
