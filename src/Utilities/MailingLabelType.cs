/*
 * Supported label sheet layouts, numbered zero to four in declaration order.
 */
namespace HomeBase.Utilities {
    public enum MailingLabelType {

        Avery5161,
        Avery5163,
        Avery5259,
        Avery5261,
        Avery5262
    }
}
