// Stand-in for ComLib's extension methods: only the one the program calls.
using System;

namespace ComLib.Extensions
{
	public static class IntegerExtensions
	{
		public static TimeSpan Seconds(this int value)
		{
			return TimeSpan.FromSeconds(value);
		}
	}
}
