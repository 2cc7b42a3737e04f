/*
 * Holds three test values; Default is zero, so it equals default(TestEnum).
 */
namespace Assets.ScriptsCore.Files.Test {

    public enum TestEnum {
        Default,
        ValueOne,
        ValueTwo
    }
}
