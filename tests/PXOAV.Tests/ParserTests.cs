/*
 * Exercises BasicParser.DeleteBlock and UpdateObject.UpdateEventCode with the marker strings S and
 * E. DeleteBlock removes one marked block per call, together with its line's indent and line
 * break, returns false when none is left, and throws on a start marker without an end.
 * UpdateEventCode appends a missing event, with the code between the markers, and throws on an
 * event lacking EndEvent.
 */
using SyriVia.Patterns.PXOAV;
using Xunit;

namespace PXOAV.Tests
{
	public class ParserTests
	{
		const string S = "/*S*/";
		const string E = "/*E*/";

		[Fact]
		public void DeleteBlockRemovesOneBlockPerCallAndRefusesAnUnclosedOne()
		{
			// The second block shares its line with "g2" and starts after a tab, yet the whole
			// line goes.
			BasicParser parser = new BasicParser("a\r\n" + S + "\r\ng1\r\n" + E + "\r\nb\r\n\t" + S + " g2 " + E + "\r\n");

			Assert.True(parser.DeleteBlock(new[] { S }, new[] { E }));
			Assert.Equal("a\r\nb\r\n\t" + S + " g2 " + E + "\r\n", parser.Text);
			Assert.True(parser.DeleteBlock(new[] { S }, new[] { E }));
			Assert.Equal("a\r\nb\r\n", parser.ToString());
			Assert.False(parser.DeleteBlock(new[] { S }, new[] { E }));

			Assert.Throws<BasicParserException>(() => new BasicParser("a\r\n" + S + "\r\ng\r\n").DeleteBlock(new[] { S }, new[] { E }));
		}

		[Fact]
		public void UpdateEventCodeAddsAMissingEventAndRefusesOneWithoutEndEvent()
		{
			UpdateObjectParameters markers = new UpdateObjectParameters(S, E, UpdateObject.CodePosition.BeforeOriginal);
			BasicParser parser = new BasicParser("Event 'Do'\r\n\tx = 1\r\nEndEvent");

			UpdateObject.UpdateEventCode(parser, new[] { "Start" }, "y = 2", markers);

			Assert.Equal("Event 'Do'\r\n\tx = 1\r\nEndEvent\r\nEvent Start\r\n" + S + "\r\ny = 2\r\n" + E + "\r\nEndEvent\r\n", parser.Text);
			Assert.Throws<BasicParserException>(() => UpdateObject.UpdateEventCode(new BasicParser("Event Start\r\n\tx = 1\r\n"), new[] { "Start" }, "y = 2", markers));
		}
	}
}
