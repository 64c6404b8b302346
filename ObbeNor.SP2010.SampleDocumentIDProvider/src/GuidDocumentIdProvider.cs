/*
 * Generates document IDs as "ID" plus a fresh GUID and finds the documents that carry a given ID.
 * The lookup walks every web in the site collection, each document library in it and each item,
 * compares the "Document ID" field value, and joins web URL and item URL for every match.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.DocumentManagement;
using Microsoft.SharePoint;
namespace ObbeNor.SP2010.SampleDocumentIDProvider {
    public class GuidDocumentIdProvider : DocumentIdProvider {
        // Document ID Provider が呼び出される前に、Normal Document ID Provider の DocumentIdsearcher を使用した検索が実行される場合、true を返す
        public override bool DoCustomSearchBeforeDefaultSearch {
            get { return false; }
        }
        // 指定したドキュメントの Document ID を生成する
        public override string GenerateDocumentId(Microsoft.SharePoint.SPListItem listItem) {
            // The "N" format gives 32 hex digits without hyphens, so every ID is 34 characters.
            // The list item is not used.
            return $"ID{Guid.NewGuid().ToString("N")}";
        }
        // ドキュメントの一意な ID を指定したとき、そのドキュメントの URL を返却する
        public override string[] GetDocumentUrlsById(SPSite site, string documentId) {
            // 戻り値として返却するため、リストインスタンス配列を初期化する
            List<string> documentUrls = new List<string>();
            // ドキュメントの Document ID を検索する
            foreach (SPWeb spWeb in site.AllWebs)
                using (spWeb) {
                    // 全てのリストを取得する
                    foreach (SPList spList in spWeb.Lists) {
                        // ドキュメントライブラリ以外の場合は処理を行わない
                        SPDocumentLibrary spDocumentLibrary = spList as SPDocumentLibrary;
                        if (spDocumentLibrary == null)
                            continue;
                        // Document ID が一致するアイテムの URL を返却用リストに格納する
                        foreach (SPListItem spListItem in spDocumentLibrary.Items) {
                            try {
                                // The comparison is exact and case-sensitive. Every matching item
                                // is added, so duplicate IDs give several URLs. An
                                // ArgumentException from the field lookup skips only that item.
                                if ((string)spListItem["Document ID"] == documentId)
                                    documentUrls.Add($"{spWeb.Url}/{spListItem.Url}");
                            } catch (ArgumentException) { }
                        }
                    }
                }
            // 見つかった URL を配列として返却する
            return documentUrls.ToArray();
        }
        public override string GetSampleDocumentIdText(SPSite site) {
            // The sample uses the same format but is a new random value on each call.
            return $"ID{Guid.NewGuid().ToString("N")}";
        }
    }
}
