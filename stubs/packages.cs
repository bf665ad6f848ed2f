// Stand-ins for the packages that the scripts use and no registry here serves: Unity's ads
// (UnityEngine.Advertisements) and in-app purchases (UnityEngine.Purchasing), EZ Camera Shake, the
// Android runtime permissions plug-in, and the namespaces that game_gui.cs names and does not use.
// Ad and billing services are not rebuilt: an ad is always ready and showing one prints it; the
// store answers every purchase unpaid and finds nothing to restore.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// Both IsReady overloads always return true in this stub, whereas Unity Ads reports
        /// readiness only once an ad has loaded, so a caller's not-ready branch never runs here.
        /// </summary>
        public static bool IsReady() { return true; }
        public static bool IsReady(string zone) { return true; }
        public static void Show() { Engine.log("Unity ad shown"); }

        // The rewarded video plays to its end.
        public static void Show(string zone, ShowOptions options)
        {
            Engine.log("Unity ad shown: " + zone);
            if (options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IPurchasingModule { }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
        public PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Hands the listener the products that the builder was given.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            store s = new store { listener = listener, products = builder.products };
            // OnInitialized is called at once, before Initialize returns, and OnInitializeFailed
            // is never called; Unity IAP initializes asynchronously and can report a failure
            // instead.
            listener.OnInitialized(s, s);
        }
    }

    class store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public IStoreListener listener;
        public ProductCollection products { get; set; }

        public void InitiatePurchase(Product product)
        {
            Engine.log("purchase asked: " + product.definition.id + ", unpaid");
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
        public void RestoreTransactions(Action<bool> callback) { callback(true); }
    }
}

namespace EZCameraShake
{
    // Moves its camera by a random offset of up to magnitude that fades in and out, then puts it
    // back where it was.
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        void Awake() { Instance = this; }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            // The roughness argument is ignored here, while in EZ Camera Shake it sets how fast
            // the shake changes.
            StartCoroutine(shake(magnitude, fadeInTime, fadeOutTime));
        }

        IEnumerator shake(float magnitude, float fade_in, float fade_out)
        {
            Vector3 rest = transform.localPosition;
            for (float t = 0; t < fade_in + fade_out; t += Time.deltaTime)
            {
                float amount = t < fade_in ? t / fade_in : 1 - (t - fade_in) / fade_out;
                Vector3 offset = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
                transform.localPosition = rest + offset * (magnitude * amount);
                yield return null;
            }
            transform.localPosition = rest;
        }
    }
}

// The phone's permission dialog: the request is printed and granted.
public static class AndroidRuntimePermissions
{
    public enum Permission { Denied, Granted, ShouldAsk }

    public static Permission RequestPermission(string permission)
    {
        Engine.log("permission " + permission + " granted");
        return Permission.Granted;
    }
}

namespace VacuumShaders.TerrainToMesh { class placeholder { } }
namespace UnityStandardAssets.Characters.ThirdPerson { class placeholder { } }
namespace UnityStandardAssets.CrossPlatformInput { class placeholder { } }
