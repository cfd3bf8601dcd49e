/*
 * Abstract base for reading rows and cells from one named config table through ConfigMgr, where
 * each subclass supplies the table name via GetTableName.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CsvMgr
{
    protected abstract string GetTableName();

    protected CsvMgr()
    {
    }

    public Dictionary<string, string> GetLine(int id)
    {
        // Concatenating with the empty string turns the number into its decimal text, so 42
        // becomes "42" and both overloads look up the same row.
        return GetLine(id + string.Empty);
    }
    public Dictionary<string, string> GetLine(string id)
    {
        return ConfigMgr.Instance.getLine(id, GetTableName(), true);
    }

    public T GetCell<T>(int id, string field)
    {
        return default(T);
    }
    public T GetCell<T>(string id, string field)
    {
        var result = default(T);
        var str = ConfigMgr.Instance.getValue(id, field, GetTableName(), true);
        if (string.IsNullOrEmpty(str))
            return result;

        return result;
    }
}
