/*
 * Handler signature for catalog editor state changes; passes only the sender.
 */
namespace HomeBase.UI.Catalogs {
    public delegate void CatalogEditorStateChangedEventHandler(object sender);
}
