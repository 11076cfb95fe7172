using System.Runtime.CompilerServices;

// The example lists attachments with the library's internal AttachmentListViewItemCollection and
// AttachmentListViewItemComparer, which nothing in the library itself uses.
[assembly: InternalsVisibleTo("BrariVan.Example")]
