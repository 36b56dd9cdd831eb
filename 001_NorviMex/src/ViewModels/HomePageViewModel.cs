/*
 * Builds the home dashboard once, in the constructor: the current user's total event count and a
 * three-slice donut chart. Any exception while loading is swallowed, which leaves QtdeTotalEventos
 * at zero and Grafico null. The properties raise no change notification, so the view sees only the
 * values set during construction.
 */
using NorviMex.Core.Models;
using NorviMex.Helpers;
using Microcharts;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Entry = Microcharts.Entry;

namespace NorviMex.ViewModels
{
    public class HomePageViewModel : ViewModelBase
    {
        public int QtdeTotalEventos { get; set; }
        public DonutChart Grafico { get; set; }
        public string ImagemPessoa { get; set; } = Pessoa.Imagem;
        public HomePageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Home Page";
            try
            {
                // Where is deferred, so this filter runs again for each Count call below.
                var respEventos = RepositoryWrapper.EventoRepository.ObterTodos().Where(c => c.usuarioid == Pessoa.UsuarioId);
                QtdeTotalEventos = respEventos.Count();

                var w = DependencyService.Get<INativeFont>();
                DonutChart chart = new DonutChart();

                // The slices are finished-and-unsynchronized, finished-and-synchronized, and not
                // started. Started-but-unfinished events count toward the total but fall in no
                // slice. For example, 10 events with 3, 2 and 4 in those groups give slices 3, 2
                // and 4, and 1 event appears in none.
                chart.Entries = new List<Entry>
                    {
                        new Entry(respEventos.Where(c => c.isfinalizado && c.issincronizado == false).Count()) { Color =SkiaSharp.SKColor.Parse("#0000ff")},
                        new Entry(respEventos.Where(c => c.isfinalizado && c.issincronizado).Count()) { Color = SkiaSharp.SKColor.Parse("#008000")},
                        new Entry(respEventos.Where(c => c.isiniciado == false).Count()) {Color = SkiaSharp.SKColor.Parse("#ffa500")}
                    };

                Grafico = chart;
            }
            catch (Exception ex)
            {
            }
        }
    }
}
