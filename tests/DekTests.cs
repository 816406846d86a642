/*
 * Checks that MainWindow.Dek turns an Aktbil reference into a fixed sentence, keeping any leading
 * date group.
 */
using Xunit;

namespace AlleF2Text.Tests;

public class DekTests
{
	[Fact]
	public void Dek_RewordsAktbil_KeepingAnyLeadingDateGroupInFront()
	{
		Assert.Equal("12-03-05 Tagit del av Aktbil 4, skrift till h-man.", MainWindow.Dek("12-03-05 Aktbil 4"));
		// With no leading group, the output starts with the sentence itself.
		Assert.Equal("Tagit del av Aktbil 7, skrift till h-man.", MainWindow.Dek("Aktbil 7"));
	}
}
