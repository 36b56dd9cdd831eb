/*
 * Base for the server-to-app diagnostic services. It holds the state their Salvar steps share: the
 * server list, the user id, the log repository and a program label.
 */
using System.Collections.Generic;
using NorviMex.Core.Repository;
using GARSAREL.Framework.XamarinSqLite.Repository;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    public abstract class GenericoDiagnosticoDoServidorParaAppService<T>
    {
        protected readonly IList<T> _listaRestful;
        protected int _usuarioid;
        /// <summary>
        /// Appended to the log marker; "OVINOCULTURA" gives
        /// "DiagnosticoExclusaoDeDuplicado_OVINOCULTURA".
        /// </summary>
        protected readonly string _programa;
        protected readonly LogRepository _logRepository;

        public GenericoDiagnosticoDoServidorParaAppService(IGenericRepository<T> repository,
            LogRepository logRepository,
            IList<T> listaRestful, int usuarioid, string programa )
        {
            _logRepository = logRepository;
            _listaRestful = listaRestful;
            _usuarioid = usuarioid;
            _programa = programa;
        }

       
    }
}
