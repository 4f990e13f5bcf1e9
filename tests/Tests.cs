/*
 * Tests the awsgenerarsobres procedure in two ways: in process, by calling execute and
 * executeSubmit against a recording context, and over HTTP, through a GET for the service
 * description and SOAP posts built by Soap. CallerContext writes each Redirect into one
 * semicolon-terminated string and flags CloseConnections, so tests can count redirects and see
 * whether connections were closed. The HTTP tests need a server already listening at Site.
 */
using System.IO;
using System.Net;
using System.Web;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class Tests
{
	const string Site = "http://127.0.0.1:8080/";

	/// <summary>
	/// HttpContext has no setter and is never assigned, so it stays null for the procedure.
	/// </summary>
	class CallerContext : IGxContext
	{
		public int Gx_err { get; set; }
		public string wjLoc { get; set; }
		public HttpContext HttpContext { get; }
		/// <summary>
		/// Starting empty means one redirect gives exactly "next.aspx;", and two would give
		/// "next.aspx;next.aspx;".
		/// </summary>
		public string Redirects = "";
		public bool Closed ;
		public void Redirect( string url ) { Redirects += url + ";"; }
		public void SetDefaultTheme( string theme ) { }
		public void SetSubmitInitialConfig( IGxContext context ) { }
		public void CloseConnections( ) { Closed = true; }
	}

	[Fact]
	public void ExecuteFollowsPendingRedirectOnce( )
	{
		CallerContext context = new CallerContext( ) { Gx_err = 5, wjLoc = "next.aspx" };
		awsgenerarsobres procedure = new awsgenerarsobres( context );
		procedure.execute( 20123456789 );
		// The second call checks that the pending redirect in wjLoc, with Gx_err at 5, is followed
		// once, that Gx_err ends at 0, and that the caller's connections stay open.
		procedure.execute( 20123456789 );
		Assert.Equal( 0, context.Gx_err );
		Assert.Equal( "next.aspx;", context.Redirects );
		Assert.False( context.Closed );
	}

	[Fact]
	public void ExecuteSubmitLeavesCallerContext( )
	{
		CallerContext context = new CallerContext( ) { Gx_err = 5, wjLoc = "next.aspx" };
		new awsgenerarsobres( context ).executeSubmit( 20123456789 );
		// executeSubmit must leave the caller's Gx_err and wjLoc exactly as they were.
		Assert.Equal( 5, context.Gx_err );
		Assert.Equal( "next.aspx", context.wjLoc );
	}

	[Fact]
	public void WebRequestRedirectsToServiceDescription( )
	{
		WebResponse response = WebRequest.Create( Site + "awsgenerarsobres.aspx?wsdl" ).GetResponse( );
		// ResponseUri is the address reached after redirects, so the .aspx?wsdl request must end
		// on .svc?wsdl.
		Assert.Equal( "/awsgenerarsobres.svc?wsdl", response.ResponseUri.PathAndQuery );
		Assert.Contains( "wsdl:definitions", new StreamReader( response.GetResponseStream( ) ).ReadToEnd( ) );
	}

	static string Soap( string empresaRuc )
	{
		WebClient client = new WebClient( );
		client.Headers["Content-Type"] = "text/xml; charset=utf-8";
		client.Headers["SOAPAction"] = "\"ws.invoices.example/awsgenerarsobres_services/Execute\"";
		try
		{
			return client.UploadString( Site + "awsgenerarsobres.svc", "<Envelope xmlns='http://schemas.xmlsoap.org/soap/envelope/'><Body><WSGenerarSobres.Execute xmlns='ws.invoices.example'><Empresaruc>" + empresaRuc + "</Empresaruc></WSGenerarSobres.Execute></Body></Envelope>" );
		}
		catch ( WebException e )
		{
			return new StreamReader( e.Response.GetResponseStream( ) ).ReadToEnd( );
		}
	}

	[Fact]
	public void SoapExecuteAnswersEmptyResponse( )
	{
		Assert.Contains( "<WSGenerarSobres.ExecuteResponse xmlns=\"ws.invoices.example\" />", Soap( "20123456789" ) );
	}

	[Fact]
	public void SoapExecuteFaultsOnNonNumber( )
	{
		// "abc" cannot be read as a number for Empresaruc.
		Assert.Contains( "<s:Fault>", Soap( "abc" ) );
	}
}
