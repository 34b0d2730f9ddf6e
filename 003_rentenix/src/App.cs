/*
 * Declares the WPF application class; its constructor adds no setup.
 */
using System.Windows;

namespace rentenix {
	public class App : Application {
		public App() {
		}
	}
}
