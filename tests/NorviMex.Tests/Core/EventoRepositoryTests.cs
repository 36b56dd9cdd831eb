/*
 * Exercises the event repository on a throwaway SQLite file. A local function inserts events for
 * two users, and photos and a check-in record are attached to one event. ObterTodosEventoPoco(7)
 * must then return only user 7's eligible events, in a fixed order, with counts and title filled
 * in.
 */
using System;
using System.Linq;
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using Xunit;

namespace NorviMex.Tests.Core
{
    public class EventoRepositoryTests
    {
        [Fact]
        public void Agenda_do_usuario_conta_fotos_e_registros_e_corta_ateg_antigo()
        {
            using (var db = new BancoDeTeste())
            {
                var repo = new RepositoryWrapper(db);
                // Each event starts diasAtras days before today and ends today; evfcod 1 and
                // cursodescricao "Curso" give the expected title "1 - Curso".
                Evento Novo(int usuario, string chave, int diasAtras, bool sincronizado = false)
                {
                    var e = new Evento { chave = chave, usuarioid = usuario, datainicio = DateTime.Today.AddDays(-diasAtras), datafim = DateTime.Today, issincronizado = sincronizado, evfcod = 1, cursodescricao = "Curso" };
                    repo.EventoRepository.Incluir(e);
                    return e;
                }
                var atual = Novo(7, "ETEAID1", 2);
                Novo(7, "ETEAID2", 20);                 // ATeG older than 14 days: cut
                var educacionalAntigo = Novo(7, "ETEID3", 20); // other keys keep old events
                // This event is recent and belongs to user 7 but is already synced, and it is
                // missing from the expected list.
                Novo(7, "ETEID4", 1, sincronizado: true);
                Novo(8, "ETEID5", 1);                   // another user
                repo.EventoFotoRepository.Incluir(new EventoFoto { eventoid = atual.eventoid });
                repo.EventoFotoRepository.Incluir(new EventoFoto { eventoid = atual.eventoid });
                repo.EventoRegistroRepository.Incluir(new EventoRegistro { eventoid = atual.eventoid });

                var lista = repo.EventoRepository.ObterTodosEventoPoco(7);

                // Only ETEID3 and ETEAID1 remain: ETEAID2 is dropped for age, ETEID4 for being
                // synced and ETEID5 for its user. The sequences are compared as given, so order
                // matters too.
                Assert.Equal(new[] { educacionalAntigo.chave, atual.chave }, lista.Select(c => c.chave));
                var poco = lista.Single(c => c.eventoid == atual.eventoid);
                // Two photos and one registro were linked to atual, so the counts come out as 2
                // and 1.
                Assert.Equal(2, poco.qtdefotos);
                Assert.Equal(1, poco.qtdecheckin);
                Assert.Equal("1 - Curso", poco.tituloevento);
            }
        }
    }
}
