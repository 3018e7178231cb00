/*
 * Persists objects to files behind the ICache interface. Read<T> returns the loaded object as
 * object, or null when nothing could be loaded, and Save<T> writes an object to a path.
 * BinaryCache uses BinaryFormatter, and its nested binder limits which types a read may create.
 * JsonCache uses Newtonsoft.Json with indented output. Both savers write to path plus ".tmp" first
 * and then move that file over the target, so an interrupted write leaves the earlier save in
 * place. PlayerPrefCache implements the interface only by throwing NotSupportedException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using UnityEngine;
/// <summary>
/// 数据存档接口
/// </summary>
public interface ICache
{
    /// <summary>
    /// Implementations return a plain null when there is no file, not default(T), so callers must
    /// check before casting to a value type.
    /// </summary>
    object Read<T>(string path);

    void Save<T>(T obj, string path);
}
/// <summary>
/// 二进制存档
/// </summary>
public class BinaryCache : ICache
{
    /// <summary>
    /// 读取二进制存储数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <returns></returns>
    public object Read<T>(string path)
    {
        // Only a missing file is handled here, by logging and returning null; a corrupt file or a
        // rejected type throws straight to the caller.
        if (File.Exists(path))
        {
            // The binder is consulted for the types named in the stream, so reading stops with an
            // exception as soon as one falls outside SaveBinder's allowed set.
            BinaryFormatter formatter = new BinaryFormatter { Binder = new SaveBinder() };
            using FileStream file = File.Open(path, FileMode.Open);
            // The cast throws InvalidCastException if the stored root object is not a T.
            T obj = (T)formatter.Deserialize(file);
            return obj;
        }
        else
        {
            MyDebug.Log("存档文件不存在");
        }
        return default;
    }
    /// <summary>
    /// 写入二进制保存文件数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="obj"></param>
    /// <param name="path"></param>
    public void Save<T>(T obj, string path)
    {
        FileStream file = null;
        try
        {
            //先写入临时文件，写完再替换旧存档，失败时旧存档仍在
            BinaryFormatter formatter = new BinaryFormatter();
            // FileMode.Create truncates any leftover .tmp from an earlier failed save.
            file = new FileStream(path + ".tmp", FileMode.Create);
            formatter.Serialize(file, obj);
            // Closing before the move flushes all bytes and releases the handle on the temporary
            // file.
            file.Dispose();
            // Passing true overwrites an existing save; any exception is only logged, so callers
            // get no signal that saving failed.
            File.Move(path + ".tmp", path, true);
        }
        catch (Exception e)
        {
            MyDebug.LogError(path + "保存失败/n" + e.ToString());
        }
        finally
        {
            // Runs on both paths so the handle is released even when Serialize throws before the
            // explicit Dispose.
            if (file != null)
            {
                file.Dispose();
                file.Close();
            }
        }
    }

    /// <summary>
    /// 读档时只允许本工程的类型、基础类型、字符串，以及由它们组成的数组和泛型集合
    /// </summary>
    private sealed class SaveBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Builds an assembly-qualified name; a name that cannot be resolved gives null and is
            // rejected like a disallowed type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsSaveType(type))
            {
                throw new SerializationException("存档中有不允许的类型 " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Example: int[] recurses to int, which is primitive; List&lt;string&gt; passes through
        /// its single argument; Dictionary&lt;string, T&gt; passes only if both arguments pass;
        /// System.DateTime fails, being neither primitive, string nor from this assembly.
        /// </summary>
        private static bool IsSaveType(Type type)
        {
            if (type.IsArray)
            {
                return IsSaveType(type.GetElementType());
            }
            // Only generics in System.Collections.Generic are unwrapped, and the check is on their
            // type arguments, not the collection type itself.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
            {
                return Array.TrueForAll(type.GetGenericArguments(), IsSaveType);
            }
            // Project types pass by sharing BinaryCache's assembly, whatever their fields are.
            return type.IsPrimitive || type == typeof(string) || type.Assembly == typeof(BinaryCache).Assembly;
        }
    }
}
/// <summary>
/// Json存储数据
/// </summary>
public class JsonCache : ICache
{
    /// <summary>
    /// 读取Json数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <returns></returns>
    public object Read<T>(string path)
    {
        // Unlike BinaryCache, a missing file returns null without logging.
        if (File.Exists(path))
        {
            //读取本地保存的数据
            try
            {
                using (FileStream file = File.Open(path, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(file))
                    {
                        return JsonConvert.DeserializeObject<T>(sr.ReadToEnd());
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or parse failure deletes the file, so the next read finds no file and
                // returns null instead of failing again.
                File.Delete(path);
                MyDebug.LogError(e);
            }
            return default;
        }
        else
        {
            return default;
        }
    }

    /// <summary>
    /// Exceptions from writing or moving are not caught here and reach the caller.
    /// </summary>
    public void Save<T>(T obj, string path)
    {
        //同二进制存档，写完临时文件再替换旧存档
        using (StreamWriter writer = new StreamWriter(path + ".tmp", false))
        {
            // Formatting.Indented keeps the file readable at the cost of size.
            writer.Write(JsonConvert.SerializeObject(obj, Formatting.Indented));
        }
        File.Move(path + ".tmp", path, true);
    }
}
/// <summary>
/// PlayerPref存储数据
/// </summary>
public class PlayerPrefCache : ICache
{
    public object Read<T>(string path)
    {
        // Both members throw NotSupportedException, so this class cannot serve as a working
        // ICache.
        throw new System.NotSupportedException();
    }

    public void Save<T>(T obj, string path)
    {
        throw new System.NotSupportedException();
    }
}
