// The game files name Mono.Xml's SmallXmlParser and its nested IContentHandler and IAttrList bare,
// and the TicToc framework's Model, View, Presenter and PlacePresenter bare.
global using Mono.Xml;
global using static Mono.Xml.SmallXmlParser;
global using TicToc;
