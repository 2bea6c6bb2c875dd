namespace HomeBase.Utilities {
    /// <summary>
    /// This enum defines the possible import file types in the initialization wizard screens
    /// </summary>
    public enum InitialImportType {
        /// <summary>
        /// MigrateFromHB2 is the default value.
        /// </summary>
        MigrateFromHB2,
        OtherFileType,
        NoImportFile
    }
}
