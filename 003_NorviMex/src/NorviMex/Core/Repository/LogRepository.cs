/*
 * Writes log entries to the Log4 table, each stamped with the current time, a text marker and its
 * content serialized to JSON. The enum-with-user and device-info overloads funnel into the
 * string-marker insert. The enum-only overload builds its own entry and sets no user id.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.Util.Extensions;
using GARSAREL.Framework.XamarinSqLite.Interface;
using GARSAREL.Framework.XamarinSqLite.Repository;

namespace NorviMex.Core.Repository
{
    public class LogRepository : GenericRepository<Log4>
    {
        public LogRepository(IDatabaseHelper db) : base(db) { }

        public override SQLite.TableQuery<Log4> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<Log4>();
            }
        }

        /// <summary>
        /// Severity names come first, followed by markers for app events. A marker is stored as the
        /// member's name, so renaming a member changes the text written for new entries.
        /// </summary>
        public enum MarcadorEnum
        {
            FATAL,
            ERROR,
            WARN,
            INFO,
            DEBUG,
            TRACE,
            ErroAoTirarFoto,
            ArquivoDaFotoNaoExiste,
            ErroAoDetectarLocalizacao,
            Aparelho,
            Login,
            AtualizarEventos,
            AtualizarEventosErro,
            Sincronizar,
            DiagnosticoExclusaoDeDuplicado
        }

        public void Incluir(string marcador, object conteudo, int usuarioid)
        {
            base.Incluir(
                new Models.Log4
                {
                    datahora = CrossPlatformDateTimeExtensions.Now,
                    marcador = marcador,
                    usuarioid = usuarioid,
                    conteudo = conteudo.ToJson(),
                }
                );
        }
        public void Incluir(MarcadorEnum marcador, object conteudo, int usuarioid)
        {
            this.Incluir(marcador.ToString(), conteudo, usuarioid);
        }
        /// <summary>
        /// Builds its entry directly instead of delegating, so usuarioid keeps whatever default
        /// Log4 gives it.
        /// </summary>
        public void Incluir(MarcadorEnum marcador, object conteudo)
        {
            base.Incluir(
                new Models.Log4
                {
                    datahora = CrossPlatformDateTimeExtensions.Now,
                    marcador = marcador.ToString(),
                    conteudo = conteudo.ToJson(),
                }
                );
        }
        /// <summary>
        /// Logs the app build, version and device id read at call time, under the given marker and
        /// user.
        /// </summary>
        public void Incluir(
            MarcadorEnum marcador,
            IAppVersion versaoDoApp, 
            IGetDeviceId identificacao, 
            int usuarioId)
        {
            this.Incluir(marcador, 
                new
                {
                    build = versaoDoApp.GetBuild(),
                    versao = versaoDoApp.GetVersion(),
                    identificacao = identificacao.Get()
                }, usuarioId);
        }
    }
}
