/*
 * Shows a spinner by reading an embedded HTML resource into a WebView, with a base URL from
 * IBaseUrl for resolving relative references.
 */
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuanoVik.Pages.Partial {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoadingSpinner : ContentView {

		public LoadingSpinner() {
			InitializeComponent();

			// read loadingspinner.html to string
			var assembly = typeof(App).GetTypeInfo().Assembly;
			// If no resource has this exact name, the stream is null and the StreamReader
			// constructor throws.
			Stream stream = assembly.GetManifestResourceStream("QuanoVik.Content.loadingspinner.html");

			string text = "";
			using(var reader = new System.IO.StreamReader(stream)) {
				text = reader.ReadToEnd();
			}

			wvLoadingSpinner.Source = new HtmlWebViewSource {
				Html = text,
				BaseUrl = DependencyService.Get<IBaseUrl>().Get()
			};
		}
	}
}
