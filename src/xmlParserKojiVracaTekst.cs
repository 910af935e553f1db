using UnityEngine;

/// <summary>
/// Localised text by node index, for the language saved under "jezik": the interface texts, and
/// through xmlParserText the mission and item texts.
/// </summary>
public class xmlParserKojiVracaTekst : xmlParserText
{
    public string VratiMiTekstInterfejs(int arg)
    {
        return VratiMiTekst(arg);
    }
}
