/// <summary>
/// Deflate compression strategy: default, filtered, or Huffman coding only.
/// </summary>
public enum DeflateStrategy
{
	Default = 0,
	Filtered,
	HuffmanOnly
}
