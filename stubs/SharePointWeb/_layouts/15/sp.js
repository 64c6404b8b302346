// Stand-in for SharePoint's JavaScript object model (sp.js): a client context for the web that
// the page is opened under, loading the web's properties from the web front end's
// _vti_bin/web.ashx endpoint.
var SP = SP || {};
(function () {
    function Web(context) {
        this.context = context;
        this.properties = {};
    }
    Web.prototype.get_title = function () { return this.properties.Title; };

    function ClientContext() {
        var path = window.location.pathname;
        this.url = path.substring(0, path.indexOf('/_layouts/'));
        this.web = new Web(this);
        this.pending = [];
    }
    ClientContext.get_current = function () { return new ClientContext(); };
    ClientContext.prototype.get_web = function () { return this.web; };
    ClientContext.prototype.load = function (clientObject) { this.pending.push(clientObject); };
    ClientContext.prototype.executeQueryAsync = function (succeeded, failed) {
        var context = this, request = new XMLHttpRequest();
        request.open('GET', this.url + '/_vti_bin/web.ashx');
        request.onload = function () {
            if (request.status !== 200) {
                failed(context, new ClientRequestFailedEventArgs('The request failed with status ' + request.status + '.'));
                return;
            }
            var properties = JSON.parse(request.responseText);
            context.pending.forEach(function (clientObject) { clientObject.properties = properties; });
            context.pending = [];
            succeeded(context, {});
        };
        request.onerror = function () { failed(context, new ClientRequestFailedEventArgs('The request failed.')); };
        request.send();
    };

    function ClientRequestFailedEventArgs(message) { this.message = message; }
    ClientRequestFailedEventArgs.prototype.get_message = function () { return this.message; };

    SP.ClientContext = ClientContext;
})();
