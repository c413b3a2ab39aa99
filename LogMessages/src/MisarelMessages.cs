using System.IO;

namespace LogMessages
{
	/// <summary>
	/// Clase principal que maneja los mensajes del Login
	/// </summary>
	public static class MisarelMessages
	{
		#region File Constants

		public const string StrLogFILE = "countergraph#.log";
		#endregion

		private static MessagesError mMsgError = null;
		private static string messagesErrorPath;

		
		/// <summary>
		/// Retorna una instancia de la Clase de log de errores de la base de datos
		/// </summary>
		public static MessagesError MsgError
		{
			// The instance is created on first access, with its path under DataPath, and later
			// calls return that same instance.
			get
			{
				if (mMsgError == null)
				{
					if (messagesErrorPath == null)
						messagesErrorPath = Path.Combine(Miscellaneous.DataPath(), StrLogFILE);
					mMsgError = new MessagesError(messagesErrorPath);
				}

				return mMsgError;
			}
		}


		
	}
}
