// Stand-in for the runtime behind the GeneXus.* namespaces: only what src/ calls.
using System;
using System.Web;
namespace GeneXus.Cache { }
namespace GeneXus.Resources { }
namespace GeneXus.Web.Security { }
namespace GeneXus.Application {
	public interface IGxContext
	{
		int Gx_err { get; set; }
		string wjLoc { get; set; }
		HttpContext HttpContext { get; }
		void Redirect( string url ) ;
		void SetDefaultTheme( string theme ) ;
		void SetSubmitInitialConfig( IGxContext context ) ;
		void CloseConnections( ) ;
	}

	public class GxContext : IGxContext
	{
		public int Gx_err { get; set; }
		public string wjLoc { get; set; }
		public HttpContext HttpContext { get; private set; } = HttpContext.Current;

		public void Redirect( string url )
		{
			if ( HttpContext != null )
			{
				HttpContext.Response.Redirect( url, false );
			}
		}

		public void SetDefaultTheme( string theme )
		{
		}

		public void SetSubmitInitialConfig( IGxContext context )
		{
			HttpContext = context.HttpContext;
		}

		// No data stores to close.
		public void CloseConnections( )
		{
		}
	}
}
namespace GeneXus.Data.NTier {
	public static class DataStoreUtil
	{
		public static void LoadDataStores( GeneXus.Application.IGxContext context )
		{
		}
	}
}
namespace GeneXus.Http.Server {
	public class GxHttpRequest
	{
		GeneXus.Application.IGxContext context ;

		public GxHttpRequest( GeneXus.Application.IGxContext context )
		{
			this.context = context;
		}

		public string QueryString
		{
			get { return context.HttpContext?.Request.ServerVariables["QUERY_STRING"] ?? ""; }
		}
	}
}
namespace GeneXus.Procedure {
	public abstract class GXWebProcedure : IHttpHandler
	{
		protected GeneXus.Application.IGxContext context ;
		protected bool IsMain ;

		public abstract void webExecute( ) ;

		public abstract void initialize( ) ;

		protected void exitApplication( )
		{
		}

		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest( HttpContext httpContext )
		{
			webExecute( );
		}
	}
}
namespace GeneXus.Utils {
	public static class GXUtil
	{
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e );
		}
	}

	public static class StringUtil
	{
		public static string RTrim( string s )
		{
			return ( s ?? "" ).TrimEnd( ' ' );
		}
	}
}
