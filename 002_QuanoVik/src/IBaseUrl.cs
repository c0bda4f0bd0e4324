/*
 * Declares a service that returns a base URL string, which LoadingSpinner gets through
 * DependencyService.
 */
namespace QuanoVik {
	public interface IBaseUrl {
		string Get();
	}
}
