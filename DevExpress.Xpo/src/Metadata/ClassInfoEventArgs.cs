/*
 * Declares the handler signature for events that pass a sender and a ClassInfoEventArgs.
 */
namespace DevExpress.Xpo.Metadata {
    public delegate void ClassInfoEventHandler(object sender, ClassInfoEventArgs e);
}
