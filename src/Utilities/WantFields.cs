/*
 * Want field positions numbered from zero in declaration order; DateUpdated is last, at 22, and
 * the trailing comma adds no member.
 */
namespace HomeBase.Utilities {
    public enum WantFields {
        WantID,
        ProductType,
        ClientID,
        ClientName,
        Title,
        Author,
        ISBN,
        Keywords,
        MinPrice,
        MaxPrice,
        YearMin,
        YearMax,
        Status,
        Binding,
        DustJacket,
        Signed,
        FirstEdition,
        Publisher,
        PublisherCountry,
        Comment,
        Language,
        DateAdded,
        DateUpdated,
    }
}
