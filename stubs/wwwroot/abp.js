/* Stand-in for ABP's browser side: its modal manager, its form serializer and its DataTables ajax
   adapter, as small own code over jQuery, Bootstrap 5 and DataTables. */
var abp = { libs: { datatables: {} } };

/* Loads a modal page into a Bootstrap modal; a post answered 2xx closes it and calls the onResult
   handlers, a refused post shows the model errors in the modal. */
abp.ModalManager = function (url) {
    var handlers = [];

    this.onResult = function (handler) {
        handlers.push(handler);
    };

    this.open = function (args) {
        $.get(url, args || {}).done(function (html) {
            var $modal = $('<div class="modal" tabindex="-1"><div class="modal-dialog"><div class="modal-content"><div class="modal-body"></div></div></div></div>');
            var modal = new bootstrap.Modal($modal[0]);
            $modal.find('.modal-body').html(html);
            $modal.on('hidden.bs.modal', function () { $modal.remove(); });
            $modal.find('form').on('submit', function (e) {
                e.preventDefault();
                $.post(url, $(this).serialize()).done(function () {
                    modal.hide();
                    handlers.forEach(function (handler) { handler(); });
                }).fail(function (xhr) {
                    var errors = (xhr.responseJSON || {}).errors || { '': [xhr.statusText] };
                    $modal.find('.alert').remove();
                    $('<div class="alert alert-danger"></div>').text(Object.values(errors).flat().join(' ')).prependTo($modal.find('.modal-body'));
                });
            });
            modal.show();
        });
    };
};

/* The form's filled fields as one object, each named by the last part of its field name. */
$.fn.serializeFormToObject = function () {
    var data = {};
    $.each(this.serializeArray(), function (_, field) {
        if (field.value) {
            data[field.name.split('.').pop()] = field.value;
        }
    });
    return data;
};

/* A DataTables ajax function that pages through a list endpoint answering { totalCount, items }. */
abp.libs.datatables.createAjax = function (url, inputAction) {
    return function (request, callback) {
        var input = $.extend({ skipCount: request.start, maxResultCount: request.length }, inputAction ? inputAction() : {});
        $.getJSON(url, input).done(function (result) {
            callback({ draw: request.draw, recordsTotal: result.totalCount, recordsFiltered: result.totalCount, data: result.items });
        });
    };
};

/* A DataTables column with one button that calls action with the row's record. */
abp.libs.datatables.rowAction = function (text, action) {
    return {
        data: null,
        defaultContent: '',
        createdCell: function (cell, _, record) {
            $('<button type="button" class="btn btn-sm btn-outline-primary"></button>').text(text).on('click', function () {
                action(record);
            }).appendTo(cell);
        }
    };
};
