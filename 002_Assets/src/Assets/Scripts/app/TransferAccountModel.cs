/// <summary>
/// Model contract that exports an account or imports one by code.
/// </summary>
public interface TransferAccountModel
    : LoadableModel, CoLoadableModel, TicToc.Model
{
    void ExportAccount();
    void ImportAccount(string code);
}
