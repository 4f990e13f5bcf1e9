/*
 * Exposes a procedure taking a company RUC (a long) over HTTP and as a SOAP Execute operation.
 * Plain web requests are redirected to the .svc endpoint with the same query string. The service
 * class reads Empresaruc from the input message, runs execute on a fresh procedure instance and
 * returns an empty response. Execution initializes the error code, follows any pending redirect in
 * the context, then runs cleanup.
 */
using System;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Utils;
using GeneXus.Web.Security;
using System.ServiceModel;
using System.Xml.Serialization;
namespace GeneXus.Programs {
	public class awsgenerarsobres : GXWebProcedure, System.Web.SessionState.IRequiresSessionState
	{
		public override void webExecute( )
		{
			initialize();
			GXSoapHTTPRequest = new GxHttpRequest(context) ;
			context.Redirect( "awsgenerarsobres.svc?" + GXSoapHTTPRequest.QueryString ) ;
			cleanup();
		}

		/// <summary>
		/// Builds its own context and loads the data stores; IsMain true makes cleanup close this
		/// instance's connections.
		/// </summary>
		public awsgenerarsobres( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Runs inside a caller's context; IsMain false leaves the caller's connections open during
		/// cleanup.
		/// </summary>
		public awsgenerarsobres( IGxContext context )
		{
			this.context = context;
			IsMain = false ;
		}

		public void release( )
		{
		}

		public void execute( long aP0_EmpresaRUC )
		{
			this.AV9EmpresaRUC = aP0_EmpresaRUC;
			initialize();
			executePrivate();
		}

		public void executeSubmit( long aP0_EmpresaRUC )
		{
			awsgenerarsobres objawsgenerarsobres;
			objawsgenerarsobres = new awsgenerarsobres();
			objawsgenerarsobres.AV9EmpresaRUC = aP0_EmpresaRUC;
			objawsgenerarsobres.context.SetSubmitInitialConfig(context);
			objawsgenerarsobres.initialize();
			// The call returns before the queued instance runs; that instance takes its initial
			// settings from this context.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objawsgenerarsobres);
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((awsgenerarsobres)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				// Rethrows after logging so the failure is not hidden on the worker thread.
				throw;
			}
		}

		void executePrivate( )
		{
			if ( ! string.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) )
			{
				context.Redirect( context.wjLoc );
				// Cleared after redirecting so the same location is not followed twice.
				context.wjLoc = "";
			}
			cleanup();
		}

		public void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

		private long AV9EmpresaRUC ;
		private GxHttpRequest GXSoapHTTPRequest ;
	}

	[System.ServiceModel.XmlSerializerFormat()]
	[System.ServiceModel.ServiceContract(Namespace = "ws.invoices.example")]
	public class awsgenerarsobres_services : System.Web.SessionState.IRequiresSessionState {
			[System.ServiceModel.OperationContract(Name="Execute")]
		public _WSGenerarSobres_Execute_OutputMsg WSGenerarSobres_Execute( _WSGenerarSobres_Execute_InputMsg wsInputMsg )
		{
			// Each SOAP call uses a new instance with its own context, so cleanup closes its
			// connections.
			new GeneXus.Programs.awsgenerarsobres().execute(wsInputMsg.gxTp_EmpresaRUC);
			return new _WSGenerarSobres_Execute_OutputMsg ();
		}
	}

	[System.ServiceModel.MessageContract(WrapperName = "WSGenerarSobres.Execute")]
	public class _WSGenerarSobres_Execute_InputMsg : System.Web.SessionState.IRequiresSessionState {
		[System.ServiceModel.MessageBodyMember(Name="Empresaruc",Order=0,Namespace="ws.invoices.example")]
		[System.Xml.Serialization.XmlElement(ElementName="Empresaruc", Namespace="ws.invoices.example")]
		[System.Xml.Serialization.SoapElement(ElementName="Empresaruc")]
		public  long gxTp_EmpresaRUC ;
	}

	[System.ServiceModel.MessageContract(WrapperName = "WSGenerarSobres.ExecuteResponse")]
	public class _WSGenerarSobres_Execute_OutputMsg : System.Web.SessionState.IRequiresSessionState {
	}

}
