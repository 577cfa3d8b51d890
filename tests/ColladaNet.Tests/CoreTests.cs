using System.Collections.Generic;
using System.Xml;
using Syvoto.VisualStudio.ColladaNet;
using Xunit;

namespace ColladaNet.Tests
{
	public class CoreTests
	{
		[Fact]
		public void UriConvertsBetweenColladaAndWindowsPaths()
		{
			Assert.Equal( "C:\\My Models\\skin.png", Uri.Collada2Windows( "file:///C:/My%20Models/skin.png" ) );
			Assert.Equal( "file:///C:/Models/skin.png", Uri.Windows2Collada( "C:\\Models\\skin.png" ) );
		}

		[Fact]
		public void SourceIndexesItemsByStrideAndReusesEqualRanges()
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml( Dae.Floats( "s", 3, "1 2 3 4 5 6" ) );
			Source source = new Source( xml.DocumentElement );

			// Six floats with stride 3 make two items, and the indexer returns the three values of
			// one item.
			Assert.Equal( 2, source.ItemCount );
			Assert.Equal( new List<object> { 4f, 5f, 6f }, source[ 1 ] );
			source[ 1 ] = new List<object> { 7f, 8f, 9f };
			Assert.Equal( new List<object> { 7f, 8f, 9f }, source[ 1 ] );

			source.Clear();
			source.AllowDuplicates = false;
			// With duplicates off, a repeated range returns its first index and appends nothing,
			// so ItemCount stays 2.
			Assert.Equal( 0, source.AddRange( new float[] { 1, 2, 3 } ) );
			Assert.Equal( 1, source.AddRange( new float[] { 4, 5, 6 } ) );
			Assert.Equal( 0, source.AddRange( new float[] { 1, 2, 3 } ) );
			Assert.Equal( 1, source.GetIndex( new float[] { 4, 5, 6 } ) );
			Assert.Equal( -1, source.GetIndex( new float[] { 7, 8, 9 } ) );
			Assert.Equal( 2, source.ItemCount );
			// Single items are keyed by value, apart from the "1;2;3;" range keys, so 1f is new
			// once and refused the second time.
			Assert.True( source.Add( 1f ) );
			Assert.False( source.Add( 1f ) );

			source.Presave();
			// Presave writes all seven Data entries in the order they were added.
			Assert.Equal( "1 2 3 4 5 6 1", xml.GetElementsByTagName( "float_array" )[ 0 ].InnerText );
		}
	}
}
