/*
 * Book listing field positions numbered from zero in declaration order, so inserting or reordering
 * members shifts every later value.
 */
namespace HomeBase.Utilities {
    /// <summary>
    /// This enum defines the order of HomeBase BookFields
    /// </summary>
    public enum BookFields {
        BelravelListingId,
        BookID,
        UniqueBookID,
        ListingType,
        Title,
        Author,
        Editor,
        ISBN,
        Illustrator,
        Keywords,
        /// <summary>
        /// Counting from BelravelListingId at zero, Price is 10 and Quantity is 11.
        /// </summary>
        Price,
        Quantity,
        Status,
        InventoryLocation,
        BookCondition,
        StandardBookCondition,
        JacketCondition,
        BindingType,
        SignatureType,
        Language,
        Edition,
        Printing,
        PageCount,
        Size,
        Weight,
        PublisherName,
        PublisherPlace,
        PublisherYear,
        Description,
        Catalog,
        Volume,
        PrivatePrice,
        PrivateNote,
        InvoiceID,
        WeightUnits,
        Categories,
        Synopsis,
        DateAdded,
        DateUpdated,
        /// <summary>
        /// ABLEFlag is the last member, at 39.
        /// </summary>
        ABLEFlag
    }
}
