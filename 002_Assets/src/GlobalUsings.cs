// Mono's SmallXmlParser is a class with nested IContentHandler and IAttrList: the files that say
// `using Mono.Xml.SmallXmlParser;` or `using Mono.Xml;` reach them through these.
global using Mono.Xml;
global using static Mono.Xml.SmallXmlParser;
