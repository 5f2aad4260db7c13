public interface TransferAccountModel
    : LoadableModel, CoLoadableModel, Model
{
    void ExportAccount();
    void ImportAccount(string code);
}
