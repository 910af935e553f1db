using UnityEngine;

/// <summary>
/// The interface texts of the saved language, read as xmlParserText reads them.
/// </summary>
public class xmlParserUIText : xmlParserText
{
}
