/*
 * Declares a contract that accepts a System.Net Cookie to store.
 */
using System.Net;

namespace QuanoVik {
	public interface ICookieJar {
		void AddCookie(Cookie cookie);
	}
}
