using System.Xml;

/// <summary>
/// Reads one XML file of texts or settings: each value is an attribute of
/// &lt;section&gt;&lt;key attribute="..."/&gt;&lt;/section&gt; under the root.
/// </summary>
public sealed class TranslationSource
{
    private XmlDocument document = new XmlDocument();

    public TranslationSource(string path)
    {
        document.Load(path);
    }

    /// <summary>The attribute's value, or an empty string when the section, key or attribute is missing.</summary>
    public string findTranslation(string section, string key, string attribute)
    {
        XmlElement sectionElement = document.DocumentElement[section];
        XmlElement keyElement = (sectionElement == null) ? null : sectionElement[key];
        return (keyElement == null) ? string.Empty : keyElement.GetAttribute(attribute);
    }

    public string GetValue(string section, string key, string attribute)
    {
        return findTranslation(section, key, attribute);
    }
}
