/*
 * Declares a string identity and a typed row that exposes its data, where T must be a reference
 * type.
 */
namespace Assets.ScriptsCore.Files {

    public interface IIdentity {
        string Id { get; }
    }

    public interface ITypedCsvRow<T> : IIdentity where T : class {
        T RowData { get; }
    }
}
